<%@ Page Language="C#" AutoEventWireup="true" Inherits="PartSlidePhotos" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form id="form1" runat="server">

</form>
</body>
</html>
