<%@ Page Language="C#" AutoEventWireup="true" Inherits="PartNewsClass" %>
<!DOCTYPE html>
<html>
<head><style type="text/css"><%= Styles %></style></head>
<body>
<form id="form1" runat="server">
<asp:Literal ID="ltTextStyleList" runat="server" />
<asp:Repeater ID="rptNewsClassList" runat="server" OnItemCreated="rptNewsClassList_ItemCreated">
<ItemTemplate>
<div><%# Eval("Id") %> <%# Eval("ClassName") %></div>
</ItemTemplate>
</asp:Repeater>
<p><asp:DropDownList ID="ddlPages" runat="server" /></p>
</form>
</body>
</html>
