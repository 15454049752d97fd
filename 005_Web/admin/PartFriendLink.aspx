<%@ Page Language="C#" AutoEventWireup="true" Inherits="Oblelor.Web.PartFriendLink" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form id="form1" runat="server">

</form>
</body>
</html>
