<%@ Page Language="C#" AutoEventWireup="true" Inherits="Templates" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form id="form1" runat="server">
<asp:DropDownList ID="ddlTemplates" runat="server" />
</form>
</body>
</html>
