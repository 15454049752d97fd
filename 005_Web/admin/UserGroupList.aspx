<%@ Page Language="C#" AutoEventWireup="true" Inherits="UserGroupList" %>
<%@ Register TagPrefix="ob" Namespace="Oblelor.Controls" Assembly="Oblelor.Controls" %>
<%@ Import Namespace="Oblelor.Common" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="gvUserGroup" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvUserGroup_RowDataBound" OnRowDeleting="gvUserGroup_RowDeleting">
<Columns>
<asp:TemplateField><ItemTemplate><input type="checkbox" name="chkSelect" value="<%# Eval("GroupID") %>" /><asp:HiddenField ID="gvType" runat="server" Value='<%# Eval("GroupID") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="GroupName" HeaderText="Name" />
<asp:TemplateField HeaderText="Type"><ItemTemplate><%# ShowGroupType((GroupType)Eval("GroupType")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="UserCount" HeaderText="Users" />
<asp:BoundField DataField="Description" HeaderText="Description" />
<asp:TemplateField><ItemTemplate><asp:Button ID="btnDelete" runat="server" CommandName="Delete" Text="Delete" /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<p><asp:DropDownList ID="ddlOperate" runat="server" /> <ob:NButton ID="btnSend" runat="server" Text="OK" OnClick="btnSend_Click" /></p>
</form>
</body>
</html>
