<%@ Page Language="C#" %>
<html>
<body>
    <form runat="server">
        <uc:CasesList ID="ucCasesList" runat="server" />
    </form>
</body>
</html>
