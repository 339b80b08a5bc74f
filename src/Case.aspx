<%@ Page Language="C#" %>
<html>
<body>
    <form runat="server">
        <asp:Panel ID="panCase" runat="server">
            <uc:CaseDocuments ID="ucCaseDocuments" runat="server" />
            <uc:UploadFile ID="ucUploadFile" runat="server" />
        </asp:Panel>
        <a href="FinishCase.aspx?caseid=<%: Request.QueryString["Id"] %>">Avsluta ärendet</a>
    </form>
</body>
</html>
