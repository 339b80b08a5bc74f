<%@ Control Language="C#" CodeFile="ucCasesList.ascx.cs" Inherits="ucCasesList" %>
<h3>Mina ärenden</h3>
<asp:Label ID="lblInfo" runat="server" Visible="false" />
<asp:DataList ID="DataList1" runat="server" DataSourceID="sqlCases" DataKeyField="CaseID" OnItemDataBound="DataList1_ItemDataBound">
    <ItemTemplate><span id="spanItem" runat="server"><%# Eval("CaseID", "#{0:000000}") %> <%# Eval("CaseTitle") %></span></ItemTemplate>
</asp:DataList>
<asp:HyperLink ID="linkCases" runat="server" NavigateUrl="~/Cases.aspx" Text="Alla ärenden" />
<asp:HyperLink ID="linkNewCase" runat="server" NavigateUrl="~/NewCase.aspx" Text="Nytt ärende" />
<asp:SqlDataSource ID="sqlCases" runat="server" CancelSelectOnNullParameter="false" ConnectionString="<%$ ConnectionStrings:DuoSTATION %>" ProviderName="<%$ ConnectionStrings:DuoSTATION.ProviderName %>" OnSelecting="sqlCases_Selecting"
    SelectCommand="SELECT CaseID, CaseTitle FROM Cases WHERE CaseUserLoginName=@userid ORDER BY CaseID DESC">
    <SelectParameters><asp:Parameter Name="userid" /></SelectParameters>
</asp:SqlDataSource>
