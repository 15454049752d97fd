<%@ Page Language="C#" AutoEventWireup="true" Inherits="PartPreview" %>
