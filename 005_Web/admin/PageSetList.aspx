<%@ Page Language="C#" AutoEventWireup="true" Inherits="PageSetList" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form id="form1" runat="server">
<asp:DropDownList ID="ddlPages" runat="server" />
</form>
</body>
</html>
