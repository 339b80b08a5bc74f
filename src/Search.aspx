<%@ Page Language="C#" %>
<%@ Register TagPrefix="uc" TagName="SearchInfoResultGrid" Src="~/ucSearchInfoResultGrid.ascx" %>
<html>
<body>
    <form runat="server">
        <uc:SearchResultGrid ID="ucSearchResultGrid" runat="server" />
        <uc:SearchCasesResultGrid ID="ucSearchCasesResultGrid" runat="server" />
        <uc:SearchInfoResultGrid ID="ucSearchInfoResultGrid" runat="server" />
    </form>
</body>
</html>
