<%@ Page Language="C#" AutoEventWireup="true" Inherits="PartAds" %>
<%@ Register TagPrefix="ob" Namespace="Oblelor.Controls" Assembly="Oblelor.Controls" %>
<!DOCTYPE html>
<html>
<head runat="server"><style type="text/css"><asp:Literal ID="ltStyles" runat="server" /></style></head>
<body>
<form id="form1" runat="server">
<asp:Literal ID="ltTextStyleList" runat="server" />
<p><asp:DropDownList ID="ddlFloatType" runat="server" /> <asp:DropDownList ID="ddlPositionType" runat="server" /></p>
<ob:Editor ID="eContent" runat="server" />
</form>
</body>
</html>
