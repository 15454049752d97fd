<%@ Page Language="C#" AutoEventWireup="true" Inherits="Default" %>
<!DOCTYPE html>
<html>
<head></head>
<frameset rows="60,*">
<frame name="topFrame" src="FrameTop.aspx" />
<frameset cols="200,*">
<frame name="leftFrame" src="FrameLeft.aspx" />
<frame name="mainFrame" src="FrameCenter.aspx" />
</frameset>
</frameset>
</html>
