<%@ Page Language="C#" %>
<%@ Register TagPrefix="uc" TagName="FAQList" Src="~/ucFAQList.ascx" %>
<%@ Register TagPrefix="uc" TagName="KBList" Src="~/ucKBList.ascx" %>
<html>
<body>
    <form runat="server">
        <uc:LoginPart ID="ucLoginPart" runat="server" />
        <uc:CustomInfoPart ID="ucCustomInfoPart" runat="server" />
        <uc:SearchPart ID="ucSearchPart" runat="server" />
        <uc:CasesList ID="ucCasesList" runat="server" NumberOfCasesToShow="5" />
        <uc:InfoList ID="ucInfoList" runat="server" RowCount="5" />
        <uc:FAQList ID="ucFAQList" runat="server" RowCount="5" />
        <uc:KBList ID="ucKBList" runat="server" />
    </form>
</body>
</html>
