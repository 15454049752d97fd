<%@ Page Language="C#" AutoEventWireup="true" Inherits="DownClassList" %>
<%@ Register TagPrefix="ob" Namespace="Oblelor.Controls" Assembly="Oblelor.Controls" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form id="form1" runat="server">
<p><asp:Literal ID="ltClassName" runat="server" /></p>
<p><asp:Literal ID="ltParentID" runat="server" /></p>
<asp:Repeater ID="rptDownClassList" runat="server" OnItemCreated="rptDownClassList_ItemCreated">
<ItemTemplate>
<div><asp:Literal ID="ltClassID" runat="server" /> <%# Eval("ClassName") %> <asp:Literal ID="ltSubCount" runat="server" /> <asp:Literal ID="ltFileCount" runat="server" /></div>
</ItemTemplate>
</asp:Repeater>
<p><ob:NButton ID="btnCreate" runat="server" Text="Create" /> <ob:NButton ID="btnSave" runat="server" Text="Save" /></p>
</form>
</body>
</html>
