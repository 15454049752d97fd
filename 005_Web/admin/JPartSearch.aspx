<%@ Page Language="C#" AutoEventWireup="true" Inherits="Oblelor.Web.JPartSearch" %>
