/*
 * Drives the running site through a Browser and checks the cases parts: the login prompt, the
 * empty message, the start page's short list against the full list, a case's documents, file
 * upload and finishing a case. The tests that write data then read the database directly through
 * the shared Site to check what was stored.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class CasesTests
{
    readonly Site site;

    public CasesTests(Site site)
    {
        this.site = site;
    }

    static string Info(string page)
    {
        // A failed match yields an empty group, so this returns an empty string when the label is
        // absent as well as when it is empty.
        return Regex.Match(page, "id=\"ucCasesList_lblInfo\">([^<]*)<").Groups[1].Value;
    }

    static string[] Documents(string page)
    {
        // Takes the text of every table cell that holds no markup, which on a case page is the
        // document names.
        return Regex.Matches(page, "<td>([^<]*)</td>").Select(m => m.Groups[1].Value).ToArray();
    }

    [Fact]
    public void CasesPartAsksAnonymousUserToLogIn()
    {
        string page = new Browser().Get("Start.aspx");
        Assert.Equal("Du måste logga in för att se ärenden", Info(page));
        Assert.DoesNotContain("ucCasesList_link", page);
    }

    [Fact]
    public void CasesPartSaysSoWhenUserHasNoCases()
    {
        string page = new Browser().LogIn("cecilia", "pw3");
        Assert.Equal("Det finns inga ärenden att visa", Info(page));
        Assert.DoesNotContain("ucCasesList_linkCases", page);
        Assert.Contains("ucCasesList_linkNewCase", page);
    }

    [Fact]
    public void StartPageListsUsersNewestCasesUpToTheLimitAndLinksToAllCases()
    {
        Browser browser = Browser.As("anna", "secret");
        Assert.Equal("", Info(browser.Page));
        // The start page shows five cases, from 106 down to 102, and links to the full list, which
        // then holds all six and ends with 101.
        Assert.Equal(new[] { "#000106 Ärende 6 Case.aspx?Id=106", "#000105 Ärende 5 Case.aspx?Id=105", "#000104 Ärende 4 Case.aspx?Id=104",
            "#000103 Ärende 3 Case.aspx?Id=103", "#000102 Nätverket Case.aspx?Id=102" }, browser.Items("ucCasesList"));
        Assert.Contains("id=\"ucCasesList_linkCases\" href=\"Cases.aspx\"", browser.Page);
        browser.Get("Cases.aspx");
        string[] all = browser.Items("ucCasesList");
        Assert.Equal(6, all.Length);
        Assert.Equal("#000101 Skrivaren skriver inte Case.aspx?Id=101", all.Last());
    }

    [Fact]
    public void CasePageListsTheCasesDocuments()
    {
        Browser browser = new Browser();
        Assert.Equal(new[] { "manual.pdf" }, Documents(browser.Get("Case.aspx?Id=101")));
        Assert.Empty(Documents(browser.Get("Case.aspx?Id=102")));
    }

    [Fact]
    public void UploadedFileIsSavedLinkedToTheCaseAndListed()
    {
        Browser browser = Browser.As("anna", "secret");
        browser.Get("Case.aspx?Id=103");
        // This post carries no file, and after the next post the documents list must still hold
        // just the one uploaded file.
        browser.Post(new[] { "ucUploadFile$btnUpload", "Lägg till fil" });
        string page = browser.Post(new[] { "ucUploadFile$btnUpload", "Lägg till fil" }, "ucUploadFile$FileUpload1", "rapport.txt", "Loggen");
        Assert.Equal(new[] { "rapport.txt" }, Documents(page));

        string id = site.Sql("SELECT DocumentID FROM Documents WHERE DocumentName = 'rapport.txt'");
        // The saved file's name puts the document's ID between the base name and the extension, so
        // ID 7 would give rapport.7.txt under App_Data/Uploads.
        Assert.Equal("Loggen", File.ReadAllText(Path.Combine(site.Dir, "App_Data", "Uploads", "rapport." + id + ".txt")));
        // sqlite3 joins a row's columns with "|", which is why the expected values read like
        // "CSE|c103".
        Assert.Equal("CSE|c103", site.Sql("SELECT DocLinkLinkType, DocLinkLinkId FROM DocLinks WHERE DocLinkDocumentId = '" + id + "'"));
        Assert.Equal("Fil: rapport.txt lades till ärendet", site.Sql("SELECT CaseEventText FROM CaseEvents WHERE CaseID = 103"));
    }

    [Fact]
    public void FinishingACaseSavesSolutionResolvesAndReturnsToTheCase()
    {
        Browser browser = Browser.As("anna", "secret");
        browser.Get("FinishCase.aspx?caseid=104");
        browser.Post(new[] { "ucFinishCase$FormView1$txtCaseSolution", "Bytte kabel", "ucFinishCase$btnUpdate", "Avsluta ärendet" });
        Assert.Equal("/Case.aspx?Id=104", browser.Url.PathAndQuery);
        // Finishing redirects back to the case page, and status 2 is CaseStatus.Resolve.
        Assert.Equal("2|Bytte kabel", site.Sql("SELECT CaseStatus, CaseSolution FROM Cases WHERE CaseID = 104"));
    }
}
