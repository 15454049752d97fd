<%@ Page Language="C#" AutoEventWireup="true" Inherits="CheckUser" %>
