<%@ Page Language="C#" AutoEventWireup="true" Inherits="PageList" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form id="form1" runat="server">
<p><asp:Literal ID="ltPageCount" runat="server" /></p>
<asp:Repeater ID="rptPageList" runat="server" OnItemCreated="rptPageList_ItemCreated">
<ItemTemplate>
<div><asp:Literal ID="ltPageName" runat="server" /> <asp:Literal ID="ltDefault" runat="server" /> <asp:Literal ID="ltPageType" runat="server" /> <asp:Literal ID="ltTemplate" runat="server" /> <asp:Literal ID="ltFoot" runat="server" /> <asp:Literal ID="ltView" runat="server" /> <asp:Literal ID="ltLink" runat="server" /> <asp:Literal ID="ltDelete" runat="server" /></div>
</ItemTemplate>
</asp:Repeater>
<p><asp:DropDownList ID="ddlPageHeads" runat="server" /> <asp:DropDownList ID="ddlPageFoots" runat="server" /></p>
</form>
</body>
</html>
