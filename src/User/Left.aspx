<%@ Page Language="C#" Inherits="User_Left" %>
<html>
<head><title>名片二维码</title></head>
<body><asp:Image ID="ImgCode" runat="server" /></body>
</html>
