/*
 * Starts a throwaway slapd for the class and checks that logins are looked up in it, with a bad
 * password or an unknown name failing. Slapd writes its config into a fresh temp folder, loads the
 * entries with slapadd, starts the server and polls the port until it accepts connections. Dispose
 * stops the server and removes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

/// <summary>
/// slapd on 127.0.0.1:389 with slapd.conf and the entries of people.ldif.
/// </summary>
public sealed class Slapd : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "slapd-" + Guid.NewGuid().ToString("N"));
    readonly Process server;

    public Slapd()
    {
        Directory.CreateDirectory(dir);
        string conf = Path.Combine(dir, "slapd.conf");
        // Every "DIR" in the template config becomes the temp folder, so each run's directory data
        // stays apart.
        File.WriteAllText(conf, File.ReadAllText(Path.Combine(Site.Root, "tests", "slapd.conf")).Replace("DIR", dir));
        Site.Run("slapadd", "-f", conf, "-l", Path.Combine(Site.Root, "tests", "people.ldif"));
        server = Process.Start("slapd", new[] { "-d", "0", "-h", "ldap://127.0.0.1:389/", "-f", conf });
        // Each pass tries one TCP connect, and a faulted attempt means nothing is listening yet.
        // After 50 waits of 200 ms, about ten seconds, the assertion stops the fixture.
        for (int i = 0; new TcpClient().ConnectAsync("127.0.0.1", 389).ContinueWith(t => t.IsFaulted).Result; i++)
        {
            Assert.True(i < 50, "slapd did not start");
            Thread.Sleep(200);
        }
    }

    public void Dispose()
    {
        server.Kill();
        server.WaitForExit();
        Directory.Delete(dir, true);
    }
}

[Collection("site")]
public class DirectoryLoginTests : IClassFixture<Slapd>
{
    [Theory]
    [InlineData("nils", "ldappw", "Nils Nordin (nils)")]
    [InlineData("olle", "ollepw", "Olle Lund (olle)")]
    [InlineData("NOVELL\\nils", "ldappw", "Nils Nordin (nils)")]
    [InlineData("nils", "wrong", null)]
    [InlineData("wille", "x", null)]
    public void GroupsAuthTypePicksNDSOrActiveDirectory(string login, string password, string shown)
    {
        string page = new Browser().LogIn(login, password);
        if (shown == null)
            Assert.Contains("Inloggningen misslyckades", page);
        else
            Assert.Contains("id=\"ucLoginPart_lblLoggedInUser\">" + shown + "<", page);
    }
}
