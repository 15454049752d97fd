<%@ Page Language="C#" AutoEventWireup="true" Inherits="UserAdd" %>
<%@ Register TagPrefix="ob" Namespace="Oblelor.Controls" Assembly="Oblelor.Controls" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form id="form1" runat="server">
<p>UserName <ob:NTextBox ID="tbUserName" runat="server" /></p>
<p>Password <ob:NTextBox ID="tbPassword" runat="server" TextMode="Password" /></p>
<p>Email <ob:NTextBox ID="tbEmail" runat="server" /></p>
<p>GroupType <asp:DropDownList ID="ddlGroupType" runat="server">
<asp:ListItem Value="1">Administrator</asp:ListItem>
<asp:ListItem Value="2">Register</asp:ListItem>
</asp:DropDownList></p>
<p><ob:NButton ID="btnSend" runat="server" Text="Save" OnClick="btnSend_Click" /></p>
</form>
</body>
</html>
