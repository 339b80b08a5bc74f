<%@ Control Language="C#" CodeFile="ucSearchInfoResultGrid.ascx.cs" Inherits="ucSearchInfoResultGrid" %>
<asp:GridView ID="GridView1" runat="server" DataSourceID="sqlSearchInfo" AutoGenerateColumns="false">
    <Columns><asp:BoundField DataField="InfoTitle" HeaderText="Rubrik" /></Columns>
</asp:GridView>
<asp:SqlDataSource ID="sqlSearchInfo" runat="server" ConnectionString="<%$ ConnectionStrings:DuoSTATION %>" ProviderName="<%$ ConnectionStrings:DuoSTATION.ProviderName %>" OnSelecting="sqlSearchInfo_Selecting"
    SelectCommand="SELECT InfoTitle, InfoVisibility FROM Info WHERE InfoTitle LIKE CONCAT('%', @SearchStr, '%') OR InfoText LIKE CONCAT('%', @SearchStr, '%')">
    <SelectParameters><asp:QueryStringParameter Name="SearchStr" QueryStringField="SearchStr" /></SelectParameters>
</asp:SqlDataSource>
