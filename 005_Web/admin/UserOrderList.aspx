<%@ Page Language="C#" AutoEventWireup="true" Inherits="UserOrderList" %>
<%@ Register TagPrefix="ob" Namespace="Oblelor.Controls" Assembly="Oblelor.Controls" %>
<%@ Import Namespace="Oblelor.Common" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="gvOrderList" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvOrderList_RowDataBound" OnRowDeleting="gvOrderList_RowDeleting">
<Columns>
<asp:TemplateField><ItemTemplate><input type="checkbox" name="OrderK" value="<%# Eval("OrderID") %>" /><asp:HiddenField ID="hfOrderID" runat="server" Value='<%# Eval("OrderID") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="OrderID" HeaderText="Order" />
<asp:BoundField DataField="UserName" HeaderText="UserName" />
<asp:BoundField DataField="TotalPrice" HeaderText="Total" />
<asp:TemplateField HeaderText="State"><ItemTemplate><%# ShowOrderStateTypeStr((OrderStateType)Eval("OrderStateType")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="AddTime" HeaderText="Date" />
<asp:TemplateField><ItemTemplate><asp:Button ID="btnDelete" runat="server" CommandName="Delete" Text="Delete" /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<ob:PageLead ID="plPage" runat="server" PageIndexName="OrderID" />
<p><asp:DropDownList ID="ddlOperate" runat="server" /> <ob:NButton ID="btnSend" runat="server" Text="OK" OnClick="btnSend_Click" /></p>
</form>
</body>
</html>
