<%@ Page Language="C#" AutoEventWireup="true" Inherits="VerifyCode" %>
