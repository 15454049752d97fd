<%@ Page Language="C#" AutoEventWireup="true" Inherits="AdminLogin" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form method="post" action="../CheckUser.aspx">
<input type="hidden" name="ReturnUrl" value="admin" />
<p>UserName <input type="text" name="UserName" /></p>
<p>Password <input type="password" name="Password" /></p>
<p><input type="submit" value="Login" /></p>
</form>
</body>
</html>
