<%@ Page Language="C#" AutoEventWireup="true" Inherits="PhotoList" %>
<%@ Register TagPrefix="ob" Namespace="Oblelor.Controls" Assembly="Oblelor.Controls" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form id="form1" runat="server">
<asp:DataList ID="dlPhoto" runat="server" OnItemCreated="dlPhoto_ItemCreated" OnDeleteCommand="dlPhoto_DeleteCommand">
<ItemTemplate>
<input type="checkbox" name="PhotoIDs" value="<%# Eval("PhotoID") %>" />
<asp:HiddenField ID="hdfPhotoID" runat="server" Value='<%# Eval("PhotoID") %>' />
<asp:Literal ID="litRow" runat="server" />
<asp:Button ID="btnDelete" runat="server" CommandName="Delete" Text="Delete" />
</ItemTemplate>
</asp:DataList>
<ob:PageLead ID="plPage" runat="server" PageIndexName="ClassID" />
<p><asp:DropDownList ID="ddlOperate" runat="server" /> <ob:NButton ID="btnSend" runat="server" Text="OK" OnClick="btnSend_Click" /></p>
</form>
</body>
</html>
