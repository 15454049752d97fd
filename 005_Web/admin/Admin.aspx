<%@ Page Language="C#" AutoEventWireup="true" Inherits="UserGroupEdit" %>
<%@ Register TagPrefix="ob" Namespace="Oblelor.Controls" Assembly="Oblelor.Controls" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form id="form1" runat="server">
<h1><asp:Literal ID="ltTitleState" runat="server" /></h1>
<p>GroupName <ob:NTextBox ID="tbGroupName" runat="server" /></p>
<p>GroupType <asp:DropDownList ID="ddlGroupType" runat="server">
<asp:ListItem Value="1">Administrator</asp:ListItem>
<asp:ListItem Value="2">Register</asp:ListItem>
</asp:DropDownList></p>
<p>Description <asp:TextBox ID="tbDescription" runat="server" TextMode="MultiLine" /></p>
<p><ob:NButton ID="btnSend" runat="server" Text="Save" OnClick="btnSend_Click" /></p>
</form>
</body>
</html>
