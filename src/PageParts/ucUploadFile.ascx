<%@ Control Language="C#" CodeFile="ucUploadFile.ascx.cs" Inherits="ucUploadFile" %>
<asp:FileUpload ID="FileUpload1" runat="server" />
<asp:Button ID="btnUpload" runat="server" Text="Lägg till fil" OnClick="btnUpload_Click" />
<asp:SqlDataSource ID="sqlDocuments" runat="server" ConnectionString="<%$ ConnectionStrings:DuoSTATION %>" ProviderName="<%$ ConnectionStrings:DuoSTATION.ProviderName %>"
    InsertCommand="INSERT INTO Documents (DocumentID, DocumentName, DocumentPath) VALUES (@NewDocumentId, @NewDocumentName, @NewDocumentPath)">
    <InsertParameters>
        <asp:SessionParameter Name="NewDocumentId" SessionField="NewDocumentId" />
        <asp:SessionParameter Name="NewDocumentName" SessionField="NewDocumentName" />
        <asp:SessionParameter Name="NewDocumentPath" SessionField="NewDocumentPath" />
    </InsertParameters>
</asp:SqlDataSource>
<asp:SqlDataSource ID="sqlGetCase" runat="server" ConnectionString="<%$ ConnectionStrings:DuoSTATION %>" ProviderName="<%$ ConnectionStrings:DuoSTATION.ProviderName %>"
    SelectCommand="SELECT CaseUniqueId FROM Cases WHERE CaseID=@Id">
    <SelectParameters><asp:QueryStringParameter Name="Id" QueryStringField="Id" /></SelectParameters>
</asp:SqlDataSource>
<asp:SqlDataSource ID="sqlDocLinks" runat="server" ConnectionString="<%$ ConnectionStrings:DuoSTATION %>" ProviderName="<%$ ConnectionStrings:DuoSTATION.ProviderName %>"
    InsertCommand="INSERT INTO DocLinks (DocLinkDocumentId, DocLinkLinkType, DocLinkLinkId) VALUES (@DocLinkDocumentId, @DocLinkLinkType, @DocLinkLinkId)">
    <InsertParameters>
        <asp:SessionParameter Name="DocLinkDocumentId" SessionField="DocLinkDocumentId" />
        <asp:SessionParameter Name="DocLinkLinkType" SessionField="DocLinkLinkType" />
        <asp:SessionParameter Name="DocLinkLinkId" SessionField="DocLinkLinkId" />
    </InsertParameters>
</asp:SqlDataSource>
<asp:SqlDataSource ID="sqlGetCaseEvents" runat="server" ConnectionString="<%$ ConnectionStrings:DuoSTATION %>" ProviderName="<%$ ConnectionStrings:DuoSTATION.ProviderName %>"
    InsertCommand="INSERT INTO CaseEvents (CaseID, CaseEventTime, CaseEventText) VALUES (@Id, @UniversalTime, @NewCaseEventText)">
    <InsertParameters>
        <asp:QueryStringParameter Name="Id" QueryStringField="Id" />
        <asp:SessionParameter Name="UniversalTime" SessionField="UniversalTime" />
        <asp:SessionParameter Name="NewCaseEventText" SessionField="NewCaseEventText" />
    </InsertParameters>
</asp:SqlDataSource>
