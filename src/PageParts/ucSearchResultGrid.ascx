<%@ Control Language="C#" CodeFile="ucSearchResultGrid.ascx.cs" Inherits="ucSearchResultGrid" %>
<asp:DataList ID="DataList1" runat="server" DataSourceID="sqlSearch" DataKeyField="id" OnItemDataBound="DataList1_ItemDataBound">
    <ItemTemplate><div id="divItem" runat="server"><asp:Image ID="imgCaseStatus" runat="server" /> <asp:Label ID="titleLabel" runat="server" Text='<%# Eval("title") %>' /></div></ItemTemplate>
</asp:DataList>
<asp:SqlDataSource ID="sqlSearch" runat="server" ConnectionString="<%$ ConnectionStrings:DuoSTATION %>" ProviderName="<%$ ConnectionStrings:DuoSTATION.ProviderName %>" CancelSelectOnNullParameter="false" OnSelecting="sqlSearch_Selecting"
    SelectCommand="SELECT CONCAT('I', InfoID) AS id, CASE InfoType WHEN 1 THEN 'FAQ' WHEN 2 THEN 'KB' ELSE 'INFO' END AS type, InfoTitle AS title, 0 AS CaseStatus, InfoVisibility AS visibility
        FROM Info WHERE InfoTitle LIKE CONCAT('%', @SearchStr, '%') OR InfoText LIKE CONCAT('%', @SearchStr, '%')
        UNION ALL SELECT CONCAT('C', CaseID), 'CASE', CAST(CaseID AS nvarchar(10)), CaseStatus, 2
        FROM Cases WHERE CaseUserLoginName=@userid AND (CaseTitle LIKE CONCAT('%', @SearchStr, '%') OR CaseText LIKE CONCAT('%', @SearchStr, '%'))">
    <SelectParameters>
        <asp:QueryStringParameter Name="SearchStr" QueryStringField="SearchStr" />
        <asp:Parameter Name="userid" />
    </SelectParameters>
</asp:SqlDataSource>
