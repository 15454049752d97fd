<%@ Page Language="C#" AutoEventWireup="true" Inherits="Oblelor.Web.DialogFiles" %>
<%@ Register TagPrefix="ob" Namespace="Oblelor.Controls" Assembly="Oblelor.Controls" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"></head>
<body>
<form id="form1" runat="server">
<ob:FlashUpload ID="fuUpload" runat="server" UploadPage="~/FlashFileUpload.aspx" QueryParameters="uploadType=sys.file" />
</form>
</body>
</html>
