/*
 * Starts the site once for all test classes in the "site" collection, and each test uses its own
 * Browser. Site copies src to a fresh temp folder, clears out build output, database and uploads,
 * and runs start.sh with the port and folders in its environment. It then polls Start.aspx until
 * it answers OK and loads Seed.sql through sqlite3. Browser keeps cookies, the last page and its
 * URL, so a Post answers the form of the page read last.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

/// <summary>
/// The site started as start.sh starts it, on a copy of src/ with a fresh database holding Seed.sql.
/// </summary>
public sealed class Site : IDisposable
{
    public const int Port = 8180;
    /// <summary>
    /// Four levels up from the test binaries' folder is the root where src, tests and start.sh are
    /// looked for.
    /// </summary>
    public static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
    public readonly string Dir = Path.Combine(Path.GetTempPath(), "duostation-" + Guid.NewGuid().ToString("N"));
    readonly Process server;

    public Site()
    {
        Run("cp", "-r", Path.Combine(Root, "src"), Dir);
        // The copy then starts with none of the source tree's binaries, database or uploaded
        // files.
        Run("rm", "-rf", Dir + "/Bin", Dir + "/App_Data/DuoSTATION.db", Dir + "/App_Data/Uploads");
        ProcessStartInfo start = new ProcessStartInfo(Root + "/start.sh");
        start.Environment["PORT"] = Port.ToString();
        start.Environment["SITE"] = Dir;
        start.Environment["RUN"] = Dir + ".run";
        server = Process.Start(start);
        // Each pass makes one request, and a connection error or any status but 200 means the site
        // is not ready. After 120 one-second waits, the assertion stops the fixture.
        for (int i = 0; new HttpClient().GetAsync("http://127.0.0.1:" + Port + "/Start.aspx").ContinueWith(t => t.IsFaulted || t.Result.StatusCode != HttpStatusCode.OK).Result; i++)
        {
            Assert.True(i < 120, "the site did not start");
            Thread.Sleep(1000);
        }
        Sql(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Seed.sql")));
    }

    public string Sql(string sql)
    {
        return Run("sqlite3", Dir + "/App_Data/DuoSTATION.db", sql);
    }

    public static string Run(string file, params string[] args)
    {
        ProcessStartInfo start = new ProcessStartInfo(file, args) { RedirectStandardOutput = true };
        using (Process process = Process.Start(start))
        {
            // All output is read before waiting for exit, because waiting first could block the
            // child on a full output pipe.
            string output = process.StandardOutput.ReadToEnd().Trim();
            process.WaitForExit();
            Assert.True(process.ExitCode == 0, file + " failed");
            return output;
        }
    }

    public void Dispose()
    {
        // Kill(true) ends the whole process tree, so processes started by start.sh stop too.
        server.Kill(true);
        server.WaitForExit();
        Directory.Delete(Dir, true);
        Directory.Delete(Dir + ".run", true);
    }
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site>
{
}

/// <summary>
/// A browser of its own (cookies, current page) that gets pages and posts their form back.
/// </summary>
public sealed class Browser
{
    readonly HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
    {
        BaseAddress = new Uri("http://127.0.0.1:" + Site.Port + "/")
    };

    public string Page;
    public Uri Url;

    /// <summary>
    /// A new browser, logged in unless login is null.
    /// </summary>
    public static Browser As(string login, string password)
    {
        Browser browser = new Browser();
        if (login != null)
            browser.LogIn(login, password);
        return browser;
    }

    public string LogIn(string login, string password)
    {
        Get("Start.aspx");
        return Post(new[] { "ucLoginPart$txtUserName", login, "ucLoginPart$txtPassword", password, "ucLoginPart$btnLogin", "Logga in" });
    }

    public string Get(string url)
    {
        return Read(http.GetAsync(url).Result);
    }

    /// <summary>
    /// Posts the page's form back with its hidden fields, the given name/value pairs, and a file if one is given.
    /// </summary>
    public string Post(string[] fields, string fileField = null, string fileName = null, string fileText = null)
    {
        MultipartFormDataContent form = new MultipartFormDataContent();
        // Each hidden input goes back HTML-decoded, because the page renders values encoded. The
        // pattern needs type, name, id and value in that order.
        foreach (Match hidden in Regex.Matches(Page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            form.Add(new StringContent(WebUtility.HtmlDecode(hidden.Groups[2].Value)), hidden.Groups[1].Value);
        // fields holds names and values in turn, so {"a","1","b","2"} posts a=1 and b=2.
        for (int i = 0; i < fields.Length; i += 2)
            form.Add(new StringContent(fields[i + 1]), fields[i]);
        if (fileField != null)
            form.Add(new StringContent(fileText), fileField, fileName);
        // The action is resolved against the current page's URL, so a relative action posts back
        // to the page read last.
        string action = WebUtility.HtmlDecode(Regex.Match(Page, "<form [^>]*action=\"([^\"]*)\"").Groups[1].Value);
        return Read(http.PostAsync(new Uri(Url, action), form).Result);
    }

    /// <summary>
    /// The titles that a list part shows, each with the page that it opens.
    /// </summary>
    public string[] Items(string list)
    {
        // Each row becomes "title page", with the page cut at "&amp;ref=", the suffix the parts
        // add to their links.
        return Regex.Matches(Page, "id=\"" + list + "_DataList1_[^\"]*\" onClick=\"window.location.href=&#39;([^&]*)&amp;ref=[^\"]*\">([^<]*)<")
            .Select(m => m.Groups[2].Value + " " + m.Groups[1].Value).ToArray();
    }

    string Read(HttpResponseMessage response)
    {
        Url = response.RequestMessage.RequestUri;
        Page = response.Content.ReadAsStringAsync().Result;
        // Any status other than 200 fails the test, with the page body as the message.
        Assert.True(response.StatusCode == HttpStatusCode.OK, Page);
        return Page;
    }
}
