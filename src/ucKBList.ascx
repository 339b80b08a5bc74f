<%@ Control Language="C#" CodeFile="ucKBList.ascx.cs" Inherits="ucKBList" %>
<h3>Kunskapsbank</h3>
<asp:DataList ID="DataList1" runat="server" DataSourceID="sqlKB" DataKeyField="InfoID" OnItemDataBound="DataList1_ItemDataBound">
    <ItemTemplate><span id="spanItem" runat="server"><%# Eval("InfoTitle") %></span></ItemTemplate>
</asp:DataList>
<asp:SqlDataSource ID="sqlKB" runat="server" ConnectionString="<%$ ConnectionStrings:DuoSTATION %>" ProviderName="<%$ ConnectionStrings:DuoSTATION.ProviderName %>" OnSelecting="sqlKB_Selecting"
    SelectCommand="SELECT * FROM Info WHERE InfoType=2 ORDER BY InfoTime DESC" />
