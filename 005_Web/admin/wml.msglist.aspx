<%@ Page Language="C#" AutoEventWireup="true" Inherits="PartMsgList" %>
<!DOCTYPE html>
<html>
<head><style type="text/css"><%= Styles %></style></head>
<body>
<form id="form1" runat="server">
<asp:Literal ID="ltTextStyleList" runat="server" />

<p>PageDescriptionText <asp:TextBox ID="tbPageDescriptionText" runat="server" /></p>
<p>FirstPageText <asp:TextBox ID="tbFirstPageText" runat="server" /></p>
<p>PrevPagesText <asp:TextBox ID="tbPrevPagesText" runat="server" /></p>
<p>NextPagesText <asp:TextBox ID="tbNextPagesText" runat="server" /></p>
<p>LastPageText <asp:TextBox ID="tbLastPageText" runat="server" /></p>
</form>
</body>
</html>
