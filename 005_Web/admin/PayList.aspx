<%@ Page Language="C#" AutoEventWireup="true" Inherits="PayList" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form id="form1" runat="server">
<asp:Repeater ID="rptPayList" runat="server" OnItemCreated="rptPayList_ItemCreated">
<ItemTemplate>
<div><asp:Literal ID="liPayId" runat="server" /> <asp:Literal ID="liPayDesc" runat="server" /> <asp:Literal ID="liDialerSetting" runat="server" /> <asp:Literal ID="liRouteSetting" runat="server" /></div>
</ItemTemplate>
</asp:Repeater>
<p>Description <asp:TextBox ID="tbDescription" runat="server" TextMode="MultiLine" /></p>
</form>
</body>
</html>
