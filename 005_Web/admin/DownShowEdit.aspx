<%@ Page Language="C#" AutoEventWireup="true" Inherits="DownShowEdit" %>
<%@ Register TagPrefix="ob" Namespace="Oblelor.Controls" Assembly="Oblelor.Controls" %>
<!DOCTYPE html>
<html>
<head runat="server"></head>
<body>
<form id="form1" runat="server">
<h1><asp:Literal ID="ltPageTitle" runat="server" /></h1>
<asp:Literal ID="ltParentID" runat="server" />
<p>Title <ob:NTextBox ID="tbTitle" runat="server" /></p>
<p>Class <asp:DropDownList ID="ddlDownClass" runat="server" /></p>
<p><asp:Image ID="imgPhoto" runat="server" /><asp:HiddenField ID="hdPhoto" runat="server" /></p>
<p>RealName <input type="text" id="tbRealName" runat="server" /></p>
<p><asp:CheckBox ID="cbRecommendType" runat="server" Text="Recommend" /></p>
<p>DownCount <ob:NTextBox ID="tbDownCount" runat="server" /></p>
<p>UploadDate <ob:NTextBox ID="tbUploadDate" runat="server" /></p>
<p>Description <asp:TextBox ID="tbDescription" runat="server" TextMode="MultiLine" /></p>
<ob:Editor ID="eDownContent" runat="server" />
<p><ob:NButton ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" /></p>
</form>
</body>
</html>
