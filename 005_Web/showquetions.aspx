<%@ Page Language="C#" AutoEventWireup="true" Inherits="ShowQuetions" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<h1><asp:Literal ID="ltPartName" runat="server" /></h1>
<p><asp:Literal ID="ltQuestionTitle" runat="server" /></p>
<asp:Repeater ID="rptQuestionList" runat="server" OnItemCreated="rptQuestionList_ItemCreated">
<ItemTemplate>
<div><%# Eval("QuestionName") %>: <%# Eval("VoteCount") %> (<asp:Literal ID="rate" runat="server" />)</div>
</ItemTemplate>
</asp:Repeater>
<p>Total: <asp:Literal ID="ltTotalCount" runat="server" /></p>
</body>
</html>
