<%@ Page Language="C#" AutoEventWireup="true" Inherits="FrameLeft" %>
