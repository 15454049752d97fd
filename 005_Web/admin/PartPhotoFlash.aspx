<%@ Page Language="C#" AutoEventWireup="true" Inherits="PartPhotoFlash" %>
