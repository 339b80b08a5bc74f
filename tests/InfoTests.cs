using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class InfoTests
{
    readonly Site site;

    public InfoTests(Site site)
    {
        this.site = site;
    }

    /// <summary>
    /// The titles that a list part shows, each with the page it links to.
    /// </summary>
    public static string[] Items(string page, string list)
    {
        return Regex.Matches(page, "id=\"" + list + "_DataList1_[^\"]*\" onClick=\"window.location.href=&#39;([^&]*)&amp;ref=[^\"]*\">([^<]*)<")
            .Select(m => m.Groups[2].Value + " " + m.Groups[1].Value).ToArray();
    }

    static Browser As(string login, string password)
    {
        Browser browser = new Browser();
        if (login != null)
            browser.LogIn(login, password);
        return browser;
    }

    [Fact]
    public void StartPageShowsCustomInfoOrThatItCannotBeRead()
    {
        Assert.Contains("<p>Välkommen till kundtjänsten.</p>", new Browser().Get("Start.aspx"));
        string file = Path.Combine(site.Dir, "CustomHeader.html");
        File.Move(file, file + ".away");
        try
        {
            Assert.Contains("CustomHeader.html could not be read", new Browser().Get("Start.aspx"));
        }
        finally
        {
            File.Move(file + ".away", file);
        }
    }

    [Fact]
    public void StartPageListsNewestItemsUpToRowCount()
    {
        string page = new Browser().Get("Start.aspx");
        Assert.Equal(new[] { "Nyhet 6 Info.aspx?infoId=6", "Nyhet 5 Info.aspx?infoId=5", "Nyhet 4 Info.aspx?infoId=4", "Nyhet 3 Info.aspx?infoId=3" },
            Items(page, "ucInfoList"));
        Assert.Equal(new[] { "Fråga 6 FAQ.aspx?infoId=16", "Fråga 5 FAQ.aspx?infoId=15", "Fråga 4 FAQ.aspx?infoId=14", "Fråga 3 FAQ.aspx?infoId=13" },
            Items(page, "ucFAQList"));
        Assert.Equal(new[] { "Artikel 1 KB.aspx?infoId=21" }, Items(page, "ucKBList"));
    }

    [Theory]
    [InlineData("anna", "secret", false)]
    [InlineData("HQ\\bo", "pw1", true)]
    [InlineData("cecilia", "pw3", true)]
    public void StartPageShowsInternalItemsToHandlersAndAdministrators(string login, string password, bool shown)
    {
        string page = As(login, password).Get("Start.aspx");
        Assert.Equal(shown, Items(page, "ucInfoList").First() == "Intern nyhet Info.aspx?infoId=7");
        Assert.Equal(shown, Items(page, "ucFAQList").First() == "Intern fråga FAQ.aspx?infoId=17");
        Assert.Equal(shown, Items(page, "ucKBList").First() == "Intern artikel KB.aspx?infoId=22");
        Assert.Equal(shown ? 5 : 4, Items(page, "ucInfoList").Length);
    }

    [Theory]
    [InlineData(null, null, "Info.aspx?infoId=1", "<h2>Nyhet 1</h2><div>Nyhetstext 1</div>")]
    [InlineData(null, null, "FAQ.aspx?infoId=11", "<h2>Fråga 1</h2><div>Svar 1</div>")]
    [InlineData(null, null, "KB.aspx?InfoId=21", "<h2>Artikel 1</h2><div>Artikeltext 1</div>")]
    [InlineData(null, null, "Info.aspx?infoId=11", null)]
    [InlineData(null, null, "KB.aspx?infoId=1", null)]
    [InlineData(null, null, "Info.aspx?infoId=7", null)]
    [InlineData("anna", "secret", "Info.aspx?infoId=7", null)]
    [InlineData("HQ\\bo", "pw1", "Info.aspx?infoId=7", "<h2>Intern nyhet</h2><div>Internt</div>")]
    [InlineData("cecilia", "pw3", "Info.aspx?infoId=7", "<h2>Intern nyhet</h2><div>Internt</div>")]
    public void ItemPageShowsItemOfItsTypeToThoseWhoMaySeeIt(string login, string password, string url, string shown)
    {
        Match item = Regex.Match(As(login, password).Get(url), "<h2>.*</div>");
        Assert.Equal(shown, item.Success ? item.Value : null);
    }

    [Theory]
    [InlineData(null, null, false)]
    [InlineData("HQ\\bo", "pw1", true)]
    [InlineData("cecilia", "pw3", false)]
    public void FAQPageListsAllFAQItemsInternalOnesToHandlers(string login, string password, bool shown)
    {
        string[] items = Items(As(login, password).Get("FAQ.aspx?infoId=11"), "ucFAQGrid");
        string[] all = { "Fråga 6 FAQ.aspx?infoId=16", "Fråga 5 FAQ.aspx?infoId=15", "Fråga 4 FAQ.aspx?infoId=14",
            "Fråga 3 FAQ.aspx?infoId=13", "Fråga 2 FAQ.aspx?infoId=12", "Fråga 1 FAQ.aspx?infoId=11" };
        Assert.Equal(shown ? new[] { "Intern fråga FAQ.aspx?infoId=17" }.Concat(all) : all, items);
    }
}
