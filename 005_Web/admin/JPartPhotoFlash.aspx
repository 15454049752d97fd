<%@ Page Language="C#" AutoEventWireup="true" Inherits="Oblelor.Web.JPartPhotoFlash" %>
