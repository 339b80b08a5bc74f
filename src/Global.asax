<%@ Application Language="C#" %>
<script runat="server">
    void Session_Start(object sender, EventArgs e)
    {
        Session["DuoSTATIONLangID"] = System.Configuration.ConfigurationManager.AppSettings["DefaultLanguage"];
    }
</script>
