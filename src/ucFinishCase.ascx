<%@ Control Language="C#" CodeFile="ucFinishCase.ascx.cs" Inherits="ucFinishCase" %>
<asp:FormView ID="FormView1" runat="server" DataSourceID="sqlCase">
    <ItemTemplate>
        <h3>Avsluta ärende <%# Eval("CaseID", "#{0:000000}") %> <%# Eval("CaseTitle") %></h3>
        <asp:TextBox ID="txtCaseSolution" runat="server" TextMode="MultiLine" Text='<%# Eval("CaseSolution") %>' />
    </ItemTemplate>
</asp:FormView>
<asp:Button ID="btnUpdate" runat="server" Text="Avsluta ärendet" OnClick="btnUpdate_Click" />
<asp:SqlDataSource ID="sqlCase" runat="server" ConnectionString="<%$ ConnectionStrings:DuoSTATION %>" ProviderName="<%$ ConnectionStrings:DuoSTATION.ProviderName %>"
    SelectCommand="SELECT CaseID, CaseTitle, CaseSolution FROM Cases WHERE CaseID=@caseid"
    UpdateCommand="UPDATE Cases SET CaseSolution=@CaseSolution, CaseStatus=@NewCaseStatus WHERE CaseID=@caseid">
    <SelectParameters><asp:QueryStringParameter Name="caseid" QueryStringField="caseid" /></SelectParameters>
    <UpdateParameters>
        <asp:SessionParameter Name="CaseSolution" SessionField="CaseSolution" />
        <asp:SessionParameter Name="NewCaseStatus" SessionField="NewCaseStatus" Type="Int32" />
        <asp:QueryStringParameter Name="caseid" QueryStringField="caseid" />
    </UpdateParameters>
</asp:SqlDataSource>
