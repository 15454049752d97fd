<%@ Page Language="C#" AutoEventWireup="true" Inherits="PartProductList" %>
<!DOCTYPE html>
<html>
<head><style type="text/css"><%= Styles %></style></head>
<body>
<form id="form1" runat="server">
<asp:Literal ID="ltTextStyleList" runat="server" />

<asp:Repeater ID="rptProductClassList" runat="server" OnItemCreated="rptProductClassList_ItemCreated">
<ItemTemplate>
<div><%# Eval("ClassID") %> <%# Eval("ClassName") %></div>
</ItemTemplate>
</asp:Repeater>
<p><asp:DropDownList ID="ddlPages" runat="server" /></p>
<p><asp:CheckBox ID="cbEnableBuy" runat="server" Text="EnableBuy" />
<asp:CheckBox ID="cbRecommendType" runat="server" Text="Recommend" />
<asp:CheckBox ID="cbGoodType" runat="server" Text="Good" />
<asp:CheckBox ID="cbNewType" runat="server" Text="New" /></p>

<p>PageDescriptionText <asp:TextBox ID="tbPageDescriptionText" runat="server" /></p>
<p>FirstPageText <asp:TextBox ID="tbFirstPageText" runat="server" /></p>
<p>PrevPagesText <asp:TextBox ID="tbPrevPagesText" runat="server" /></p>
<p>NextPagesText <asp:TextBox ID="tbNextPagesText" runat="server" /></p>
<p>LastPageText <asp:TextBox ID="tbLastPageText" runat="server" /></p>

<p><asp:DropDownList ID="ddlScrollArrow" runat="server" /> <asp:DropDownList ID="ddlScrollType" runat="server" /></p>
<p>ScrollDistance <asp:TextBox ID="tbScrollDistance" runat="server" /></p>
</form>
</body>
</html>
