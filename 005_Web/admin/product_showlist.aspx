<%@ Page Language="C#" AutoEventWireup="true" Inherits="ProductShowList" %>
<%@ Register TagPrefix="ob" Namespace="Oblelor.Controls" Assembly="Oblelor.Controls" %>
<%@ Import Namespace="Oblelor.Common" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form id="form1" runat="server">
<p><asp:Literal ID="ltClassName" runat="server" /></p>
<p><asp:Literal ID="ltParentID" runat="server" /></p>
<p><ob:NButton ID="btnCreate" runat="server" Text="Create" /></p>
<asp:GridView ID="gvProductShowList" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvProductShowList_RowDataBound" OnRowDeleting="gvProductShowList_RowDeleting">
<Columns>
<asp:TemplateField><ItemTemplate><input type="checkbox" name="checkedValue" value="<%# Eval("ID") %>" /><asp:HiddenField ID="hfProductId" runat="server" Value='<%# Eval("ID") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Title" HeaderText="Title" />
<asp:BoundField DataField="ClassName" HeaderText="Class" />
<asp:BoundField DataField="Price" HeaderText="Price" />
<asp:TemplateField HeaderText="New"><ItemTemplate><%# ShowNewType((NewType)Eval("NewType")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Recommend"><ItemTemplate><%# ShowRecommendType((RecommendType)Eval("RecommendType")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Good"><ItemTemplate><%# ShowGoodType((GoodType)Eval("GoodType")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="ClickSum" HeaderText="Clicks" />
<asp:TemplateField><ItemTemplate><asp:Button ID="btnDelete" runat="server" CommandName="Delete" Text="Delete" /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<ob:PageLead ID="plPage" runat="server" PageIndexName="page" />
<p><asp:DropDownList ID="ddlOperate" runat="server" /> <ob:NButton ID="btnSend" runat="server" Text="OK" OnClick="btnSend_Click" /></p>
</form>
</body>
</html>
