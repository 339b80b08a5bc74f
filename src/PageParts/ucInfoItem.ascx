<%@ Control Language="C#" CodeFile="ucInfoItem.ascx.cs" Inherits="ucInfoItem" %>
<asp:DataList ID="DataList1" runat="server" DataSourceID="sqlInfoItem">
    <ItemTemplate><h2><%# Eval("InfoTitle") %></h2><div><%# Eval("InfoText") %></div></ItemTemplate>
</asp:DataList>
<asp:SqlDataSource ID="sqlInfoItem" runat="server" ConnectionString="<%$ ConnectionStrings:DuoSTATION %>" ProviderName="<%$ ConnectionStrings:DuoSTATION.ProviderName %>" OnSelecting="sqlInfoItem_Selecting"
    SelectCommand="SELECT * FROM Info WHERE InfoID=@infoId">
    <SelectParameters><asp:QueryStringParameter Name="infoId" QueryStringField="infoId" /></SelectParameters>
</asp:SqlDataSource>
