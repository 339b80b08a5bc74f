<%@ Control Language="C#" CodeFile="ucCaseDocuments.ascx.cs" Inherits="ucCaseDocuments" %>
<h3>Dokument</h3>
<asp:DataList ID="DataList1" runat="server" DataSourceID="sqlDocuments">
    <ItemTemplate><%# Eval("DocumentName") %></ItemTemplate>
</asp:DataList>
<asp:SqlDataSource ID="sqlDocuments" runat="server" ConnectionString="<%$ ConnectionStrings:DuoSTATION %>" ProviderName="<%$ ConnectionStrings:DuoSTATION.ProviderName %>"
    SelectCommand="SELECT DocumentName FROM Documents WHERE DocumentID IN (SELECT DocLinkDocumentId FROM DocLinks WHERE DocLinkLinkType='CSE' AND DocLinkLinkId IN (SELECT CaseUniqueId FROM Cases WHERE CaseID=@Id)) ORDER BY DocumentName">
    <SelectParameters><asp:QueryStringParameter Name="Id" QueryStringField="Id" /></SelectParameters>
</asp:SqlDataSource>
