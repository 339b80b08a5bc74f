/*
 * Checks the start page's custom header, its news, FAQ and knowledge-base lists, the item pages
 * and the full FAQ list. Each is checked for anonymous visitors, a plain database user and users
 * allowed to see internal items.
 */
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

    [Fact]
    public void StartPageShowsCustomInfoOrThatItCannotBeRead()
    {
        Assert.Contains("<p>Välkommen till kundtjänsten.</p>", new Browser().Get("Start.aspx"));
        string file = Path.Combine(site.Dir, "CustomHeader.html");
        // While the header file is away, the page must show the error text rather than fail. The
        // finally block puts the file back for the other tests that share the site.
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
        Browser browser = new Browser();
        browser.Get("Start.aspx");
        // Each list is expected newest first and cut to four rows, and the knowledge-base list
        // holds only one item.
        Assert.Equal(new[] { "Nyhet 6 Info.aspx?infoId=6", "Nyhet 5 Info.aspx?infoId=5", "Nyhet 4 Info.aspx?infoId=4", "Nyhet 3 Info.aspx?infoId=3" },
            browser.Items("ucInfoList"));
        Assert.Equal(new[] { "Fråga 6 FAQ.aspx?infoId=16", "Fråga 5 FAQ.aspx?infoId=15", "Fråga 4 FAQ.aspx?infoId=14", "Fråga 3 FAQ.aspx?infoId=13" },
            browser.Items("ucFAQList"));
        Assert.Equal(new[] { "Artikel 1 KB.aspx?infoId=21" }, browser.Items("ucKBList"));
    }

    [Theory]
    [InlineData("anna", "secret", false)]
    [InlineData("HQ\\bo", "pw1", true)]
    [InlineData("cecilia", "pw3", true)]
    public void StartPageShowsInternalItemsToHandlersAndAdministrators(string login, string password, bool shown)
    {
        Browser browser = Browser.As(login, password);
        Assert.Equal(shown, browser.Items("ucInfoList").First() == "Intern nyhet Info.aspx?infoId=7");
        Assert.Equal(shown, browser.Items("ucFAQList").First() == "Intern fråga FAQ.aspx?infoId=17");
        Assert.Equal(shown, browser.Items("ucKBList").First() == "Intern artikel KB.aspx?infoId=22");
        // An internal news item sits on top of the four public ones, so those who may see it get 5
        // rows.
        Assert.Equal(shown ? 5 : 4, browser.Items("ucInfoList").Length);
    }

    [Theory]
    [InlineData(null, null, "Info.aspx?infoId=1", "<h2>Nyhet 1</h2><div>Nyhetstext 1</div>")]
    [InlineData(null, null, "FAQ.aspx?infoId=11", "<h2>Fråga 1</h2><div>Svar 1</div>")]
    [InlineData(null, null, "KB.aspx?InfoId=21", "<h2>Artikel 1</h2><div>Artikeltext 1</div>")]
    [InlineData(null, null, "Info.aspx?infoId=11", null)]
    [InlineData(null, null, "Info.aspx?infoId=7", null)]
    [InlineData("anna", "secret", "Info.aspx?infoId=7", null)]
    [InlineData("HQ\\bo", "pw1", "Info.aspx?infoId=7", "<h2>Intern nyhet</h2><div>Internt</div>")]
    [InlineData("cecilia", "pw3", "Info.aspx?infoId=7", "<h2>Intern nyhet</h2><div>Internt</div>")]
    public void ItemPageShowsItemOfItsTypeToThoseWhoMaySeeIt(string login, string password, string url, string shown)
    {
        // Without Singleline the match runs from the first h2 to the last closing div on the same
        // line. No match, as for an item of another type or one hidden from the user, means null.
        Match item = Regex.Match(Browser.As(login, password).Get(url), "<h2>.*</div>");
        Assert.Equal(shown, item.Success ? item.Value : null);
    }

    [Theory]
    [InlineData(null, null, false)]
    [InlineData("HQ\\bo", "pw1", true)]
    [InlineData("cecilia", "pw3", false)]
    public void FAQPageListsAllFAQItemsInternalOnesToHandlers(string login, string password, bool shown)
    {
        Browser browser = Browser.As(login, password);
        browser.Get("FAQ.aspx?infoId=11");
        // Builds the six public questions as the grid should show them, from 6 down to 1, with IDs
        // 16 down to 11.
        string[] all = Enumerable.Range(1, 6).Reverse().Select(i => "Fråga " + i + " FAQ.aspx?infoId=" + (10 + i)).ToArray();
        Assert.Equal(shown ? all.Prepend("Intern fråga FAQ.aspx?infoId=17") : all, browser.Items("ucFAQGrid"));
    }
}
