<%@ Page Language="C#" AutoEventWireup="true" Inherits="PartUserLogin" %>
<!DOCTYPE html>
<html>
<head><style type="text/css"><%= Styles %></style></head>
<body>
<form id="form1" runat="server">
<asp:Literal ID="ltTextStyleList" runat="server" />
</form>
</body>
</html>
