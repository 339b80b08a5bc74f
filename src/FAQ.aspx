<%@ Page Language="C#" %>
<html>
<body>
    <form runat="server">
        <uc:InfoItem ID="ucInfoItem" runat="server" Mode="faq" />
        <uc:FAQGrid ID="ucFAQGrid" runat="server" />
    </form>
</body>
</html>
