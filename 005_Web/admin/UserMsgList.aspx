<%@ Page Language="C#" AutoEventWireup="true" Inherits="UserMsgList" %>
<%@ Register TagPrefix="ob" Namespace="Oblelor.Controls" Assembly="Oblelor.Controls" %>
<%@ Import Namespace="Oblelor.Common" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="gvMsgList" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvMsgList_RowDataBound" OnRowDeleting="gvMsgList_RowDeleting">
<Columns>
<asp:TemplateField><ItemTemplate><input type="checkbox" name="chbSelected" value="<%# Eval("MsgID") %>" /><asp:HiddenField ID="hfDeleteUserMsgID" runat="server" Value='<%# Eval("MsgID") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="UserName" HeaderText="UserName" />
<asp:TemplateField HeaderText="Type"><ItemTemplate><%# ShowGuestType((GuestType)Eval("GuestType")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="MsgContent" HeaderText="Message" />
<asp:BoundField DataField="AddTime" HeaderText="Date" />
<asp:TemplateField HeaderText="Replies"><ItemTemplate><asp:Literal ID="lReplay" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Button ID="btnDelete" runat="server" CommandName="Delete" Text="Delete" /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<ob:PageLead ID="plPage" runat="server" PageIndexName="ApproveToGuest" />
<p><asp:DropDownList ID="ddlOperate" runat="server" /> <ob:NButton ID="btnSend" runat="server" Text="OK" OnClick="btnSend_Click" /></p>
</form>
</body>
</html>
