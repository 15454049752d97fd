<%@ Page Language="C#" AutoEventWireup="true" Inherits="PartDownClass" %>
<!DOCTYPE html>
<html>
<head><style type="text/css"><%= Styles %></style></head>
<body>
<form id="form1" runat="server">
<asp:Literal ID="ltTextStyleList" runat="server" />

<asp:Repeater ID="rptDownClassList" runat="server" OnItemCreated="rptDownClassList_ItemCreated">
<ItemTemplate>
<div><%# Eval("ClassID") %> <%# Eval("ClassName") %></div>
</ItemTemplate>
</asp:Repeater>
<p><asp:DropDownList ID="ddlPages" runat="server" /></p>
</form>
</body>
</html>
