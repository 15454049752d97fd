<%@ Page Language="C#" AutoEventWireup="true" Inherits="UserList" %>
<%@ Register TagPrefix="ob" Namespace="Oblelor.Controls" Assembly="Oblelor.Controls" %>
<%@ Import Namespace="Oblelor.Common" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form id="form1" runat="server">
<p><asp:HyperLink ID="hlAdministrator" runat="server" Text="Administrator" /> <asp:HyperLink ID="hlRegister" runat="server" Text="Register" /> <asp:Literal ID="ltGroupName" runat="server" /></p>
<asp:GridView ID="gvUser" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvUser_RowDataBound" OnRowDeleting="gvUser_RowDeleting">
<Columns>
<asp:TemplateField><ItemTemplate><input type="checkbox" name="userList" value="<%# Eval("UserID") %>" /><asp:HiddenField ID="hfId" runat="server" Value='<%# Eval("UserID") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="UserName" HeaderText="UserName" />
<asp:BoundField DataField="Email" HeaderText="Email" />
<asp:BoundField DataField="GroupName" HeaderText="Group" />
<asp:TemplateField HeaderText="Type"><ItemTemplate><%# ShowGroupType((GroupType)Eval("GroupType")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="IsLock" HeaderText="Locked" />
<asp:BoundField DataField="LoginDate" HeaderText="LoginDate" />
<asp:TemplateField><ItemTemplate><asp:Button ID="btnDelete" runat="server" CommandName="Delete" Text="Delete" /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<ob:PageLead ID="plPage" runat="server" PageIndexName="offset" />
<p><asp:DropDownList ID="ddlOperate" runat="server" /> <ob:NButton ID="btnSend" runat="server" Text="OK" OnClick="btnSend_Click" /></p>
</form>
</body>
</html>
