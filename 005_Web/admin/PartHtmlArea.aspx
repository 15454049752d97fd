<%@ Page Language="C#" AutoEventWireup="true" Inherits="PartHtmlArea" %>
<%@ Register TagPrefix="ob" Namespace="Oblelor.Controls" Assembly="Oblelor.Controls" %>
<!DOCTYPE html>
<html>
<head runat="server"><style type="text/css"><asp:Literal ID="ltStyles" runat="server" /></style></head>
<body>
<form id="form1" runat="server">
<asp:Literal ID="ltTextStyleList" runat="server" />
<ob:Editor ID="eContent" runat="server" />
<p><asp:DropDownList ID="ddlScrollArrow" runat="server" /> <asp:DropDownList ID="ddlScrollType" runat="server" /></p>
<p>ScrollDistance <asp:TextBox ID="tbScrollDistance" runat="server" /></p>
</form>
</body>
</html>
