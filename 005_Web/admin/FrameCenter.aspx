<%@ Page Language="C#" AutoEventWireup="true" Inherits="FrameCenter" %>
