<%@ Page Language="C#" AutoEventWireup="true" Inherits="Oblelor.Web.UserEdit" %>
<%@ Register TagPrefix="ob" Namespace="Oblelor.Controls" Assembly="Oblelor.Controls" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form id="form1" runat="server">
<p>UserName <asp:Literal ID="ltUserName" runat="server" /></p>
<p>Group <asp:DropDownList ID="ddlUserGroup" runat="server" /></p>
<p>Password <ob:NTextBox ID="tbPassword" runat="server" TextMode="Password" /></p>
<p>Email <ob:NTextBox ID="tbEmail" runat="server" /></p>
<p>Question <ob:NTextBox ID="tbQuestion" runat="server" /></p>
<p>Answer <ob:NTextBox ID="tbAnswer" runat="server" /></p>
<p>CompanyName <ob:NTextBox ID="tbCompanyName" runat="server" /></p>
<p>SiteUrl <ob:NTextBox ID="tbSiteUrl" runat="server" /></p>
<p>QQ <ob:NTextBox ID="tbQQ" runat="server" /></p>
<p>Msn <ob:NTextBox ID="tbMsn" runat="server" /></p>
<asp:RadioButtonList ID="rblGender" runat="server">
<asp:ListItem Value="1">Male</asp:ListItem>
<asp:ListItem Value="0">Female</asp:ListItem>
</asp:RadioButtonList>
<asp:RadioButtonList ID="rblIsLock" runat="server">
<asp:ListItem Value="1">Locked</asp:ListItem>
<asp:ListItem Value="0">Unlocked</asp:ListItem>
</asp:RadioButtonList>
<p>LoginDate <asp:Literal ID="ltLoginDate" runat="server" /></p>
<p>CreateDate <asp:Literal ID="ltCreateDate" runat="server" /></p>
<p>LogIP <asp:Literal ID="ltLogIP" runat="server" /></p>
<p>Description <asp:TextBox ID="tbDescription" runat="server" TextMode="MultiLine" /></p>
<p><ob:NButton ID="btnSend" runat="server" Text="Save" OnClick="btnSend_Click" /></p>
</form>
</body>
</html>
