<%@ Control Language="C#" CodeFile="ucLoginPart.ascx.cs" Inherits="ucLoginPart" %>
<asp:Panel ID="panLogin" runat="server" DefaultButton="btnLogin">
    <asp:Label ID="lblUserName" runat="server" Text="Användarnamn" />
    <asp:TextBox ID="txtUserName" runat="server" />
    <asp:Label ID="lblPassword" runat="server" Text="Lösenord" />
    <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
    <asp:Button ID="btnLogin" runat="server" Text="Logga in" OnClick="btnLogin_Click" />
    <asp:Label ID="lblLoginFailiure" runat="server" Text="Inloggningen misslyckades" Visible="false" />
    <asp:Label ID="lblDomainNeeded" runat="server" Text="Ange grupp: GRUPP\användarnamn" Visible="false" />
</asp:Panel>
<div id="divLoggedInInfo" runat="server">
    <asp:Label ID="lblLoggedInUser" runat="server" />
    <asp:ImageButton ID="imgUserInfo" runat="server" AlternateText="Användarinformation" />
</div>
<asp:SqlDataSource ID="sqlUser" runat="server" ConnectionString="<%$ ConnectionStrings:DuoSTATION %>" ProviderName="<%$ ConnectionStrings:DuoSTATION.ProviderName %>"
    SelectCommand="SELECT * FROM Users WHERE UserLoginName=@UserLoginName">
    <SelectParameters><asp:SessionParameter Name="UserLoginName" SessionField="UserLoginName" /></SelectParameters>
</asp:SqlDataSource>
<asp:SqlDataSource ID="sqlGroupUser" runat="server" ConnectionString="<%$ ConnectionStrings:DuoSTATION %>" ProviderName="<%$ ConnectionStrings:DuoSTATION.ProviderName %>"
    SelectCommand="SELECT * FROM Users WHERE UserLoginName=@UserLoginName AND UserGroupName=@UserGroupName">
    <SelectParameters>
        <asp:SessionParameter Name="UserLoginName" SessionField="UserLoginName" />
        <asp:SessionParameter Name="UserGroupName" SessionField="UserGroupName" />
    </SelectParameters>
</asp:SqlDataSource>
<asp:SqlDataSource ID="sqlGetUserAuthType" runat="server" ConnectionString="<%$ ConnectionStrings:DuoSTATION %>" ProviderName="<%$ ConnectionStrings:DuoSTATION.ProviderName %>"
    SelectCommand="SELECT GroupAuthType FROM Groups WHERE GroupName=@UserGroupName">
    <SelectParameters><asp:SessionParameter Name="UserGroupName" SessionField="UserGroupName" /></SelectParameters>
</asp:SqlDataSource>
