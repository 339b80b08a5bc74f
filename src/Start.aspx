<%@ Page Language="C#" %>
<html>
<body>
    <form runat="server">
        <uc:LoginPart ID="ucLoginPart" runat="server" />
        <uc:SearchPart ID="ucSearchPart" runat="server" />
    </form>
</body>
</html>
