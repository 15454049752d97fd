<%@ Page Language="C#" AutoEventWireup="true" Inherits="PartSearch" %>
<!DOCTYPE html>
<html>
<head><style type="text/css"><%= Styles %></style></head>
<body>
<form id="form1" runat="server">
<asp:Literal ID="ltTextStyleList" runat="server" />

<p><asp:DropDownList ID="ddlProductPageID" runat="server" /></p>
<p><asp:DropDownList ID="ddlNewsPageID" runat="server" /></p>
<p><asp:DropDownList ID="ddlDownPageID" runat="server" /></p>
<p><asp:DropDownList ID="ddlDisplayType" runat="server" /></p>
</form>
</body>
</html>
