<%@ Control Language="C#" CodeFile="ucCustomInfoPart.ascx.cs" Inherits="ucCustomInfoPart" %>
<div id="custominfo" runat="server"></div>
