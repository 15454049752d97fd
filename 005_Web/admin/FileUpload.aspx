<%@ Page Language="C#" AutoEventWireup="true" Inherits="FileUpload" %>
<%@ Register TagPrefix="ob" Namespace="Oblelor.Controls" Assembly="Oblelor.Controls" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form id="form1" runat="server">
<ob:FlashUpload ID="fuUpload" runat="server" UploadPage="~/FlashFileUpload.aspx" QueryParameters="uploadType=sys.file" />
</form>
</body>
</html>
