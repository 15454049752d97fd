<%@ Page Language="C#" AutoEventWireup="true" Inherits="PartProductShow" %>
<!DOCTYPE html>
<html>
<head><style type="text/css"><%= Styles %></style></head>
<body>
<form id="form1" runat="server">
<asp:Literal ID="ltTextStyleList" runat="server" />

<p><asp:CheckBox ID="cbEnableBuy" runat="server" Text="EnableBuy" /></p>
</form>
</body>
</html>
