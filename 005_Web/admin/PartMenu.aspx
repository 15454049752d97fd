<%@ Page Language="C#" AutoEventWireup="true" Inherits="PartMenu" %>
<!DOCTYPE html>
<html>
<head><style type="text/css"><%= Styles %></style></head>
<body>
<asp:Literal ID="ltTextStyleList" runat="server" />
<asp:Literal ID="ltPages" runat="server" />
</body>
</html>
