<%@ Page Language="C#" %>
<%@ Register TagPrefix="uc" TagName="FinishCase" Src="~/ucFinishCase.ascx" %>
<html>
<body>
    <form runat="server">
        <uc:FinishCase ID="ucFinishCase" runat="server" />
    </form>
</body>
</html>
