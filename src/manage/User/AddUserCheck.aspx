<%@ Page Language="C#" Inherits="manage_User_AddUserCheck" %>
<html>
<head><title>会员验证</title></head>
<body>
<form id="form1" runat="server">
用户名：<asp:TextBox ID="TxtUserName" runat="server" /><br />
验证码：<asp:TextBox ID="TxtCheckNum" runat="server" /><br />
密码：<asp:TextBox ID="TxtPassword" runat="server" TextMode="Password" /><br />
昵称：<asp:TextBox ID="txtN" runat="server" /><br />
手机：<asp:TextBox ID="txtMobile" runat="server" /><br />
<asp:Button ID="BtnRegCheck" runat="server" Text="验证" OnClick="BtnRegCheck_Click" />
</form>
</body>
</html>
