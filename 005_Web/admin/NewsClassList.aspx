<%@ Page Language="C#" AutoEventWireup="true" Inherits="NewsClassList" %>
<%@ Register TagPrefix="ob" Namespace="Oblelor.Controls" Assembly="Oblelor.Controls" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form id="form1" runat="server">
<p><asp:Literal ID="ltClassName" runat="server" /></p>
<p><asp:Literal ID="ltParentID" runat="server" /></p>
<asp:Repeater ID="rptNewsClassList" runat="server" OnItemCreated="rptNewsClassList_ItemCreated">
<ItemTemplate>
<div><asp:Literal ID="ltIndex" runat="server" /> <asp:Literal ID="ltName" runat="server" /> <asp:Literal ID="ltCount" runat="server" /></div>
</ItemTemplate>
</asp:Repeater>
<p><ob:NButton ID="btnCreate" runat="server" Text="Create" /> <ob:NButton ID="btnSave" runat="server" Text="Save" /></p>
</form>
</body>
</html>
