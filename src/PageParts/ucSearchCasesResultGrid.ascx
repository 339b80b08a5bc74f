<%@ Control Language="C#" CodeFile="ucSearchCasesResultGrid.ascx.cs" Inherits="ucSearchCasesResultGrid" %>
<div id="divNotLoggedInMessage" runat="server" visible="false">Du måste logga in för att söka bland ärenden</div>
<asp:GridView ID="GridView1" runat="server" DataSourceID="sqlSearchCases" />
<asp:SqlDataSource ID="sqlSearchCases" runat="server" ConnectionString="<%$ ConnectionStrings:DuoSTATION %>" ProviderName="<%$ ConnectionStrings:DuoSTATION.ProviderName %>" OnSelecting="sqlSearchCases_Selecting"
    SelectCommand="SELECT CaseID AS Nummer, CaseTitle AS Rubrik FROM Cases WHERE CaseUserLoginName=@UserName AND (CaseTitle LIKE CONCAT('%', @SearchStr, '%') OR CaseText LIKE CONCAT('%', @SearchStr, '%'))">
    <SelectParameters>
        <asp:SessionParameter Name="UserName" SessionField="UserName" />
        <asp:QueryStringParameter Name="SearchStr" QueryStringField="SearchStr" />
    </SelectParameters>
</asp:SqlDataSource>
