/*
 * Checks the login part. It covers the form shown to visitors, a database login, and failure for a
 * wrong password, a password differing only in case, an unknown name or a group that lacks the
 * name. It also covers a name held in two groups, which needs its group, and the translation of
 * the part's texts.
 */
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class LoginTests
{
    static string LoggedInUser(string page)
    {
        // When nobody is logged in the label is absent and the failed match yields an empty
        // string.
        return Regex.Match(page, "id=\"ucLoginPart_lblLoggedInUser\">([^<]*)<").Groups[1].Value;
    }

    [Fact]
    public void StartPageShowsLoginForm()
    {
        string page = new Browser().Get("Start.aspx");
        Assert.Contains("name=\"ucLoginPart$txtUserName\"", page);
        Assert.Contains("name=\"ucLoginPart$btnLogin\"", page);
    }

    [Fact]
    public void DatabaseUserLogsInWithRightPassword()
    {
        Browser browser = new Browser();
        browser.LogIn("anna", "secret");
        Assert.EndsWith("/Start.aspx", browser.Url.AbsolutePath);
        Assert.Equal("Anna Andersson (anna)", LoggedInUser(browser.Page));
        Assert.DoesNotContain("ucLoginPart$txtUserName", browser.Page);
    }

    [Theory]
    [InlineData("anna", "wrong")]
    [InlineData("anna", "SECRET")]
    [InlineData("nobody", "secret")]
    [InlineData("LAB\\bo", "pw1")]
    public void WrongPasswordOrUnknownUserFails(string name, string password)
    {
        string page = new Browser().LogIn(name, password);
        Assert.Contains("Inloggningen misslyckades", page);
        Assert.DoesNotContain("Ange grupp", page);
        Assert.Equal("", LoggedInUser(page));
    }

    [Fact]
    public void NameInTwoGroupsNeedsTheGroup()
    {
        string page = new Browser().LogIn("bo", "pw1");
        // With the name in two groups and no group given, the part asks for the group in
        // GRUPP\name form instead of reporting a failure.
        Assert.Contains("Ange grupp: GRUPP\\användarnamn", page);
        Assert.DoesNotContain("Inloggningen misslyckades", page);
        Assert.Equal("", LoggedInUser(page));
    }

    [Theory]
    [InlineData("HQ\\bo", "pw1", "Bo Berg (bo)")]
    [InlineData("LAB/bo", "pw2", "Bo Lab (bo)")]
    public void GroupAndNameLogsInThatGroupsUser(string name, string password, string shown)
    {
        Assert.Equal(shown, LoggedInUser(new Browser().LogIn(name, password)));
    }

    [Fact]
    public void LoginPartIsTranslatedForTheSessionsLanguage()
    {
        Browser browser = new Browser();
        browser.Get("Start.aspx");
        // The username label is expected in its translated text, while the password label keeps
        // its own.
        Assert.Contains(">Username<", browser.Page);
        Assert.Contains(">Lösenord<", browser.Page);
        browser.Post(new[] { "ucLoginPart$txtUserName", "Användarnamn", "ucLoginPart$txtPassword", "x", "ucLoginPart$btnLogin", "Logga in" });
        // The text box keeps what was typed even when it equals a label's text, since translation
        // rewrites only labels, buttons and links.
        Assert.Contains("value=\"Användarnamn\" name=\"ucLoginPart$txtUserName\"", browser.Page);
    }
}
