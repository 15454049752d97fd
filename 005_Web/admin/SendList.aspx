<%@ Page Language="C#" AutoEventWireup="true" Inherits="SendList" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form id="form1" runat="server">
<asp:Repeater ID="rptSendList" runat="server" OnItemCreated="rptSendList_ItemCreated">
<ItemTemplate>
<div><asp:Literal ID="litSendID" runat="server" /> <asp:Literal ID="litSendName" runat="server" /> <asp:Literal ID="litSendFee" runat="server" /> <asp:Literal ID="litDescription" runat="server" /> <asp:Literal ID="litEdit" runat="server" /></div>
</ItemTemplate>
</asp:Repeater>
<p>Description <asp:TextBox ID="tbDescription" runat="server" TextMode="MultiLine" /></p>
</form>
</body>
</html>
