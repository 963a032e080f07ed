<%@ Page Language="C#" Inherits="User_UpdateMailChk" %>
<html>
<head><title>修改邮箱</title></head>
<body><asp:Label ID="msgText" runat="server" /></body>
</html>
