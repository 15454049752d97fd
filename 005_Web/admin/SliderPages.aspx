<%@ Page Language="C#" AutoEventWireup="true" Inherits="PageAdd" %>
<%@ Register TagPrefix="ob" Namespace="Oblelor.Controls" Assembly="Oblelor.Controls" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form id="form1" runat="server">
<p>PageName <ob:NTextBox ID="tbPageName" runat="server" /></p>
<p>PageUrl <ob:NTextBox ID="tbPageUrl" runat="server" /></p>
<p><asp:DropDownList ID="ddlPageHeads" runat="server" /> <asp:DropDownList ID="ddlPageFoots" runat="server" /></p>
<asp:RadioButtonList ID="rblTargetType" runat="server">
<asp:ListItem Value="0">MyWindow</asp:ListItem>
<asp:ListItem Value="1">NewWindow</asp:ListItem>
</asp:RadioButtonList>
<p><ob:NButton ID="btnCreate" runat="server" Text="Create" /></p>
</form>
</body>
</html>
