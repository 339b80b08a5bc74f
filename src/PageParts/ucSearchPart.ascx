<%@ Control Language="C#" CodeFile="ucSearchPart.ascx.cs" Inherits="ucSearchPart" %>
<asp:TextBox ID="txtSearch" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="Sök" OnClick="btnSearch_Click" />
