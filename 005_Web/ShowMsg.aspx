<%@ Page Language="C#" AutoEventWireup="true" Inherits="ShowMsg" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<p><%= icon %></p>
<p><%= msg %></p>
<p><a href="<%: url %>"><%: url %></a></p>
</body>
</html>
