<%@ Page Language="C#" AutoEventWireup="true" Inherits="PartList" %>
<!DOCTYPE html>
<html>
<head><asp:Literal ID="ltPart" runat="server" /></head>
<body>
<asp:Repeater ID="rptPartList" runat="server" OnItemCreated="rptPartList_ItemCreated">
<ItemTemplate>
<div><asp:Literal ID="ltPartId" runat="server" /> <asp:Literal ID="ltEdit" runat="server" /> <asp:Literal ID="ltType" runat="server" /> <asp:Literal ID="ltEditPartName" runat="server" /> <asp:Literal ID="ltEditPartType" runat="server" /></div>
</ItemTemplate>
</asp:Repeater>
</body>
</html>
