<%@ Page Language="C#" AutoEventWireup="true" Inherits="Logout" %>
