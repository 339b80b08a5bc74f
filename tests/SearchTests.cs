/*
 * Checks the search box's redirect and the search page's results. These are matching news, FAQ and
 * knowledge-base items plus the user's own cases, with internal items shown only to handlers, and
 * the two result grids. Results and GridRows pull rows out of the HTML with regular expressions,
 * so they depend on the exact markup the parts render.
 */
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class SearchTests
{
    /// <summary>
    /// The rows of the search result: title, the page it opens and its image.
    /// </summary>
    static string[] Results(string page)
    {
        // Group 1 is the link target before "&amp;ref=", group 2 the image URL and group 3 the
        // HTML-decoded title, so each row reads as "title page image".
        return Regex.Matches(page, "onClick=\"window.location.href=&#39;([^&]*)&amp;ref=[^\"]*\"><img [^>]*src=\"([^\"]*)\" /> <span [^>]*>([^<]*)<")
            .Select(m => WebUtility.HtmlDecode(m.Groups[3].Value) + " " + m.Groups[1].Value + " " + m.Groups[2].Value).ToArray();
    }

    static string[] GridRows(string page, string grid)
    {
        // Reads only from the grid's GridView1 onward and takes the first one or two cells of each
        // row. With one cell, Trim drops the trailing space.
        return Regex.Matches(page.Substring(page.IndexOf(grid + "_GridView1")), "<tr>\\s*<td>(.*?)</td>(?:<td>(.*?)</td>)?")
            .Select(m => WebUtility.HtmlDecode((m.Groups[1].Value + " " + m.Groups[2].Value).Trim())).ToArray();
    }

    [Fact]
    public void SearchBoxLeadsToSearchPageWithTheWordEncoded()
    {
        Browser browser = new Browser();
        browser.Get("Start.aspx");
        browser.Post(new[] { "ucSearchPart$txtSearch", "skriver på", "ucSearchPart$btnSearch", "Sök" });
        Assert.Equal("/Search.aspx", browser.Url.AbsolutePath);
        // The space goes out as "+" and the letter as percent-encoded UTF-8 bytes. Case is ignored
        // because the hex digits may come in either case.
        Assert.StartsWith("?SearchStr=skriver+p%c3%a5&ref=", browser.Url.Query, System.StringComparison.OrdinalIgnoreCase);
    }

    [Theory]
    [InlineData(null, null, "Nyhet 1", new[] { "Nyhet 1 Info.aspx?infoId=1 /Images/ImgInfo.gif" })]
    [InlineData(null, null, "intern", new string[0])]
    [InlineData(null, null, "skriv", new string[0])]
    [InlineData("anna", "secret", "zzz", new string[0])]
    [InlineData("anna", "secret", "skriv", new[] { "#000101 Case.aspx?Id=101 /Images/ImgOpen.gif" })]
    [InlineData("HQ\\bo", "pw1", "intern", new[] { "Intern nyhet Info.aspx?infoId=7 /Images/ImgInfo.gif",
        "Intern fråga FAQ.aspx?InfoId=17 /Images/ImgFAQ.gif", "Intern artikel KB.aspx?InfoId=22 /Images/ImgKB.gif" })]
    public void SearchPageListsMatchingItemsAndTheUsersOwnCases(string login, string password, string word, string[] rows)
    {
        // The same word finds a case for its logged-in owner but nothing for an anonymous visitor,
        // and internal items appear only for a handler.
        Assert.Equal(rows, Results(Browser.As(login, password).Get("Search.aspx?SearchStr=" + WebUtility.UrlEncode(word))));
    }

    [Fact]
    public void CasesGridAsksAnonymousUserToLogInAndListsTheOwnersCases()
    {
        string page = new Browser().Get("Search.aspx?SearchStr=skriv");
        Assert.Contains("<div id=\"ucSearchCasesResultGrid_divNotLoggedInMessage\">Du måste logga in", page);
        Assert.DoesNotContain("ucSearchCasesResultGrid_GridView1", page);

        page = Browser.As("anna", "secret").Get("Search.aspx?SearchStr=skriv");
        Assert.DoesNotContain("divNotLoggedInMessage", page);
        Assert.Equal(new[] { "101 Skrivaren skriver inte" }, GridRows(page, "ucSearchCasesResultGrid"));
    }

    [Theory]
    [InlineData(null, null, new[] { "Artikel 1" })]
    [InlineData("anna", "secret", new[] { "Artikel 1" })]
    [InlineData("HQ\\bo", "pw1", new[] { "Artikel 1", "Intern artikel" })]
    public void InfoGridListsMatchingItemsInternalOnesToHandlers(string login, string password, string[] rows)
    {
        Assert.Equal(rows, GridRows(Browser.As(login, password).Get("Search.aspx?SearchStr=artikel"), "ucSearchInfoResultGrid"));
    }
}
