<%@ Page Language="C#" %>
<html>
<body>
    <form runat="server">
        <uc:InfoItem ID="ucInfoItem" runat="server" Mode="kb" />
    </form>
</body>
</html>
