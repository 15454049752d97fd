<%@ Page Language="C#" AutoEventWireup="true" Inherits="MainPage" %>
