<%@ Page Language="C#" AutoEventWireup="true" Inherits="SiteBaseConfigEdit" %>
<%@ Register TagPrefix="ob" Namespace="Oblelor.Controls" Assembly="Oblelor.Controls" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form id="form1" runat="server">
<p>SiteName <ob:NTextBox ID="tbSiteName" runat="server" /></p>
<p>Title <ob:NTextBox ID="tbTitle" runat="server" /></p>
<p>Keyword <asp:TextBox ID="tbKeyword" runat="server" TextMode="MultiLine" /></p>
<p>Description <asp:TextBox ID="tbDescription" runat="server" TextMode="MultiLine" /></p>
<p>BigPhoto <ob:NTextBox ID="tbBigPhotoWidth" runat="server" /> x <ob:NTextBox ID="tbBigPhotoHeight" runat="server" /></p>
<p>SmallPhoto <ob:NTextBox ID="tbSmallPhotoWidth" runat="server" /> x <ob:NTextBox ID="tbSmallPhotoHeight" runat="server" /></p>
<p><ob:NButton ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" /></p>
</form>
</body>
</html>
