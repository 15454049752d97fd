<%@ Page Language="C#" AutoEventWireup="true" Inherits="FrameTop" %>
