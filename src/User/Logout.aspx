<%@ Page Language="C#" Inherits="EvreTix.WebSite.User.Logout" %>
<html>
<head id="Head1" runat="server"><title>退出登录</title></head>
<body></body>
</html>
