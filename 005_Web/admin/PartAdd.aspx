<%@ Page Language="C#" AutoEventWireup="true" Inherits="PartAdd" %>
<%@ Register TagPrefix="ob" Namespace="Oblelor.Controls" Assembly="Oblelor.Controls" %>
<!DOCTYPE html>
<html>
<head></head>
<body>
<form id="form1" runat="server">
<ob:NButton ID="btnCreate" runat="server" Text="Create" />
</form>
</body>
</html>
