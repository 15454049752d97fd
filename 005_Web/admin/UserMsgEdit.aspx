<%@ Page Language="C#" AutoEventWireup="true" Inherits="UserMsgEdit" %>
<%@ Register TagPrefix="ob" Namespace="Oblelor.Controls" Assembly="Oblelor.Controls" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form id="form1" runat="server">
<p><asp:Literal ID="ltPostUserName" runat="server" /> <asp:Literal ID="ltPostAddTime" runat="server" /></p>
<p><asp:Literal ID="ltMsgContent" runat="server" /></p>
<asp:Repeater ID="rptReplyList" runat="server" OnItemCreated="rptReplyList_ItemCreated">
<ItemTemplate>
<div><asp:Literal ID="ltReplyIndex" runat="server" /> <asp:Literal ID="ltPostUserName" runat="server" /> <asp:Literal ID="ltAddTime" runat="server" />
<div><asp:Literal ID="ltPostedContent" runat="server" /></div></div>
</ItemTemplate>
</asp:Repeater>
<p><asp:TextBox ID="tbContent" runat="server" TextMode="MultiLine" /></p>
<p><ob:NButton ID="btnSend" runat="server" Text="Reply" OnClick="btnSend_Click" /></p>
</form>
</body>
</html>
