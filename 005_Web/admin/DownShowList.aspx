<%@ Page Language="C#" AutoEventWireup="true" Inherits="DownShowList" %>
<%@ Register TagPrefix="ob" Namespace="Oblelor.Controls" Assembly="Oblelor.Controls" %>
<%@ Import Namespace="Oblelor.Common" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form id="form1" runat="server">
<p><asp:Literal ID="ltClassName" runat="server" /></p>
<p><asp:Literal ID="ltParentID" runat="server" /></p>
<asp:GridView ID="gvDownShowList" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvDownShowList_RowDataBound" OnRowDeleting="gvDownShowList_RowDeleting">
<Columns>
<asp:TemplateField><ItemTemplate><asp:HiddenField ID="hidFileID" runat="server" Value='<%# Eval("ID") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Title" HeaderText="Title" />
<asp:BoundField DataField="ClassName" HeaderText="Class" />
<asp:TemplateField HeaderText="Recommend"><ItemTemplate><%# ShowRecommendType((RecommendType)Eval("RecommendType")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Size"><ItemTemplate><%# ShowFileSize((int)Eval("FileSize")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="DownCount" HeaderText="Downloads" />
<asp:BoundField DataField="UploadDate" HeaderText="Date" />
<asp:TemplateField><ItemTemplate><asp:Button ID="btnDelete" runat="server" CommandName="Delete" Text="Delete" /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<ob:PageLead ID="plPage" runat="server" PageIndexName="TypeID" />
<p><asp:DropDownList ID="ddlOperate" runat="server" /> <ob:NButton ID="btnSend" runat="server" Text="OK" OnClick="btnSend_Click" /></p>
</form>
</body>
</html>
