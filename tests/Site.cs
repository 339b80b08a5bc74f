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
    public static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
    public readonly string Dir = Path.Combine(Path.GetTempPath(), "duostation-test-" + Guid.NewGuid().ToString("N"));
    public const int Port = 8180;
    readonly Process server;

    public Site()
    {
        Run("cp", "-r", Path.Combine(Root, "src"), Dir);
        Run("rm", "-rf", Path.Combine(Dir, "Bin"), Path.Combine(Dir, "App_Data", "DuoSTATION.db"), Path.Combine(Dir, "App_Data", "Uploads"));
        ProcessStartInfo start = new ProcessStartInfo(Path.Combine(Root, "start.sh"));
        start.Environment["PORT"] = Port.ToString();
        start.Environment["SITE"] = Dir;
        start.Environment["RUN"] = Dir + ".run";
        server = Process.Start(start);
        using (HttpClient http = new HttpClient())
        {
            for (int i = 0; ; i++)
            {
                try
                {
                    if (http.GetAsync("http://127.0.0.1:" + Port + "/Start.aspx").Result.StatusCode == HttpStatusCode.OK)
                        break;
                }
                catch (AggregateException) when (i < 120)
                {
                }
                Thread.Sleep(1000);
            }
        }
        Sql(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Seed.sql")));
    }

    public string Sql(string sql)
    {
        return Run("sqlite3", Path.Combine(Dir, "App_Data", "DuoSTATION.db"), sql);
    }

    public static string Run(string file, params string[] args)
    {
        ProcessStartInfo start = new ProcessStartInfo(file) { RedirectStandardOutput = true };
        foreach (string arg in args)
            start.ArgumentList.Add(arg);
        using (Process process = Process.Start(start))
        {
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.True(process.ExitCode == 0, file + " failed");
            return output.Trim();
        }
    }

    public void Dispose()
    {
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

    public string Get(string url)
    {
        return Read(http.GetAsync(url).Result);
    }

    /// <summary>
    /// Posts the current page's form back with its hidden fields, the given name/value pairs, and a file if one is given.
    /// </summary>
    public string Post(string[] fields, string fileField = null, string fileName = null, string fileText = null)
    {
        MultipartFormDataContent form = new MultipartFormDataContent();
        foreach (Match hidden in Regex.Matches(Page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            form.Add(new StringContent(WebUtility.HtmlDecode(hidden.Groups[2].Value)), hidden.Groups[1].Value);
        for (int i = 0; i < fields.Length; i += 2)
            form.Add(new StringContent(fields[i + 1]), fields[i]);
        if (fileField != null)
            form.Add(new StringContent(fileText), fileField, fileName);
        string action = WebUtility.HtmlDecode(Regex.Match(Page, "<form [^>]*action=\"([^\"]*)\"").Groups[1].Value);
        return Read(http.PostAsync(new Uri(Url, action), form).Result);
    }

    public string LogIn(string name, string password)
    {
        Get("Start.aspx");
        return Post(new[] { "ucLoginPart$txtUserName", name, "ucLoginPart$txtPassword", password, "ucLoginPart$btnLogin", "Logga in" });
    }

    string Read(HttpResponseMessage response)
    {
        Url = response.RequestMessage.RequestUri;
        Page = response.Content.ReadAsStringAsync().Result;
        Assert.True(response.StatusCode == HttpStatusCode.OK, Page);
        return Page;
    }
}
