<%@ Control Language="C#" CodeFile="ucFAQGrid.ascx.cs" Inherits="ucFAQGrid" %>
<asp:DataList ID="DataList1" runat="server" DataSourceID="sqlFAQ" DataKeyField="InfoID" OnItemDataBound="DataList1_ItemDataBound">
    <ItemTemplate><span id="spanItem" runat="server"><%# Eval("InfoTitle") %></span></ItemTemplate>
</asp:DataList>
<asp:SqlDataSource ID="sqlFAQ" runat="server" ConnectionString="<%$ ConnectionStrings:DuoSTATION %>" ProviderName="<%$ ConnectionStrings:DuoSTATION.ProviderName %>" OnSelecting="sqlFAQ_Selecting"
    SelectCommand="SELECT * FROM Info WHERE InfoType=1 ORDER BY InfoTime DESC" />
