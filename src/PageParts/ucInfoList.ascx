<%@ Control Language="C#" CodeFile="ucInfoList.ascx.cs" Inherits="ucInfoList" %>
<h3>Nyheter</h3>
<asp:DataList ID="DataList1" runat="server" DataSourceID="sqlInfo" DataKeyField="InfoID" OnItemDataBound="DataList1_ItemDataBound">
    <ItemTemplate><span id="spanItem" runat="server"><%# Eval("InfoTitle") %></span></ItemTemplate>
</asp:DataList>
<asp:SqlDataSource ID="sqlInfo" runat="server" ConnectionString="<%$ ConnectionStrings:DuoSTATION %>" ProviderName="<%$ ConnectionStrings:DuoSTATION.ProviderName %>" OnSelecting="sqlInfo_Selecting"
    SelectCommand="SELECT InfoID, InfoType, InfoTitle, InfoText, InfoTime, InfoVisibility, InfoUniqueID FROM Info WHERE (NOT InfoTime IS NULL) AND (InfoType = 0) AND (InfoVisibility IN (1, 2)) ORDER BY InfoTime DESC" />
