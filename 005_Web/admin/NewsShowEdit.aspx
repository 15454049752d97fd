<%@ Page Language="C#" AutoEventWireup="true" Inherits="NewsShowEdit" %>
<%@ Register TagPrefix="ob" Namespace="Oblelor.Controls" Assembly="Oblelor.Controls" %>
<!DOCTYPE html>
<html>
<head runat="server"></head>
<body>
<form id="form1" runat="server">
<h1><asp:Literal ID="ltPageTitle" runat="server" /></h1>
<asp:Literal ID="ltParentID" runat="server" />
<p>Title <ob:NTextBox ID="tbTitle" runat="server" /></p>
<p>Class <asp:DropDownList ID="ddlNewsClass" runat="server" /></p>
<p><asp:Image ID="imgPhoto" runat="server" /><asp:HiddenField ID="hdPhoto" runat="server" /></p>
<p><asp:CheckBox ID="cbRecommendType" runat="server" Text="Recommend" /></p>
<p>Description <asp:TextBox ID="tbDescription" runat="server" TextMode="MultiLine" /></p>
<ob:Editor ID="eNewsContent" runat="server" />
<p><ob:NButton ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" /></p>
</form>
</body>
</html>
