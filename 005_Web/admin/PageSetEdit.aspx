<%@ Page Language="C#" AutoEventWireup="true" Inherits="PageSetEdit" %>
