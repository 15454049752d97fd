<%@ Page Language="C#" AutoEventWireup="true" Inherits="FileList" %>
<%@ Register TagPrefix="ob" Namespace="Oblelor.Controls" Assembly="Oblelor.Controls" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form id="form1" runat="server">
<asp:HiddenField ID="HiddenFieldDataKeys" runat="server" Value="FileIDs" />
<asp:HiddenField ID="HiddenFieldFileID" runat="server" Value="hfFileID" />
<asp:HiddenField ID="LiteralFileName" runat="server" Value="litFileName" />
<asp:HiddenField ID="FileNameHtml" runat="server" Value="{2}" />
<asp:DataList ID="dlFiles" runat="server" OnItemCreated="dlFiles_ItemCreated" OnDeleteCommand="dlFiles_DeleteCommand">
<ItemTemplate>
<input type="checkbox" name="FileIDs" value="<%# Eval("FileID") %>" />
<asp:HiddenField ID="hfFileID" runat="server" Value='<%# Eval("FileID") %>' />
<asp:Literal ID="litFileName" runat="server" />
<asp:Button ID="btnDelete" runat="server" CommandName="Delete" Text="Delete" />
</ItemTemplate>
</asp:DataList>
<ob:PageLead ID="plPage" runat="server" PageIndexName="appid" />
<p><asp:DropDownList ID="ddlOperate" runat="server">
<asp:ListItem Value="delete">Delete</asp:ListItem>
</asp:DropDownList> <ob:NButton ID="btnSend" runat="server" Text="OK" OnClick="btnSend_Click" /></p>
</form>
</body>
</html>
