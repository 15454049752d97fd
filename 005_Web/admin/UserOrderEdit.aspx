<%@ Page Language="C#" AutoEventWireup="true" Inherits="UserOrderEdit" %>
<%@ Register TagPrefix="ob" Namespace="Oblelor.Controls" Assembly="Oblelor.Controls" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form id="form1" runat="server">
<p>UserName <asp:Literal ID="ltUserName" runat="server" /></p>
<p>AddTime <asp:Literal ID="ltAddTime" runat="server" /></p>
<asp:Repeater ID="rptBuyCart" runat="server" OnItemCreated="rptrptBuyCart_ItemCreated">
<ItemTemplate>
<div><%# Eval("Title") %> <%# Eval("SinglePrice") %> x <%# Eval("Count") %> = <%# Eval("ItemPrice") %></div>
</ItemTemplate>
</asp:Repeater>
<p>State <asp:DropDownList ID="ddlOrderStateType" runat="server">
<asp:ListItem Value="1">UnPay</asp:ListItem>
<asp:ListItem Value="2">Payed</asp:ListItem>
<asp:ListItem Value="3">Shipment</asp:ListItem>
<asp:ListItem Value="4">Completed</asp:ListItem>
<asp:ListItem Value="5">Closed</asp:ListItem>
<asp:ListItem Value="6">ReturnRequest</asp:ListItem>
<asp:ListItem Value="7">Return</asp:ListItem>
</asp:DropDownList></p>
<p>Address <ob:NTextBox ID="tbAddress" runat="server" /></p>
<p>PostCode <ob:NTextBox ID="tbPostCode" runat="server" /></p>
<p>Phone <ob:NTextBox ID="tbPhone" runat="server" /></p>
<p>Telephone <ob:NTextBox ID="tbTelephone" runat="server" /></p>
<p>SendType <ob:NTextBox ID="tbSendType" runat="server" /></p>
<p>SendFee <ob:NTextBox ID="tbSendFee" runat="server" /></p>
<p>PayType <ob:NTextBox ID="tbPayType" runat="server" /></p>
<p>TotalPrice <ob:NTextBox ID="tbTotalPrice" runat="server" /></p>
<p>Description <asp:TextBox ID="tbDescription" runat="server" TextMode="MultiLine" /></p>
<p><ob:NButton ID="btnSend" runat="server" Text="Save" OnClick="btnSend_Click" /></p>
</form>
</body>
</html>
