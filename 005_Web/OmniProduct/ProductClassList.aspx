<%@ Page Language="C#" AutoEventWireup="true" Inherits="ProductClassList" %>
<%@ Register TagPrefix="ob" Namespace="Oblelor.Controls" Assembly="Oblelor.Controls" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form id="form1" runat="server">
<p><asp:Literal ID="ltClassName" runat="server" /></p>
<p><asp:Literal ID="ltParentID" runat="server" /></p>
<asp:Repeater ID="rptProductClassList" runat="server" OnItemCreated="rptProductClassList_ItemCreated">
<ItemTemplate>
<div><asp:Literal ID="ltl_ClassName" runat="server" /> <asp:Literal ID="ltl_ProductCount" runat="server" /> <asp:Literal ID="ltlHyperLinkList" runat="server" /></div>
</ItemTemplate>
</asp:Repeater>
<p><ob:NButton ID="btnCreate" runat="server" Text="Create" /> <ob:NButton ID="btnSave" runat="server" Text="Save" /></p>
</form>
</body>
</html>
