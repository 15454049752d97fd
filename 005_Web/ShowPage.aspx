<%@ Page Language="C#" AutoEventWireup="true" Inherits="ShowPage" %>
