<%@ Page Language="C#" AutoEventWireup="true" Inherits="ProductShowEdit" %>
<%@ Register TagPrefix="ob" Namespace="Oblelor.Controls" Assembly="Oblelor.Controls" %>
<!DOCTYPE html>
<html>
<head runat="server"></head>
<body>
<form id="form1" runat="server">
<h1><asp:Literal ID="ltPageTitle" runat="server" /></h1>
<asp:Literal ID="ltParentID" runat="server" />
<p>Title <ob:NTextBox ID="tbTitle" runat="server" /></p>
<p>Class <asp:DropDownList ID="ddlProductClass" runat="server" /></p>
<p>Price <ob:NTextBox ID="tbPrice" runat="server" /></p>
<p>ClickSum <ob:NTextBox ID="tbClickSum" runat="server" /></p>
<p><asp:Image ID="imgPhoto" runat="server" /><asp:HiddenField ID="hdPhoto" runat="server" /></p>
<p><asp:CheckBox ID="cbRecommendType" runat="server" Text="Recommend" />
<asp:CheckBox ID="cbGoodType" runat="server" Text="Good" />
<asp:CheckBox ID="cbNewType" runat="server" Text="New" /></p>
<p>Description <asp:TextBox ID="tbDescription" runat="server" TextMode="MultiLine" /></p>
<ob:Editor ID="eProductContent" runat="server" />
<p><ob:NButton ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" /></p>
</form>
</body>
</html>
