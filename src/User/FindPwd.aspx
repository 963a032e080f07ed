<%@ Page Language="C#" Inherits="User_FindPwd" %>
<html>
<head><title>重设密码</title></head>
<body>
<form id="form1" runat="server">
<div id="changpwd_div" runat="server">
用户名：<asp:Label ID="UserName_L" runat="server" /><br />
新密码：<asp:TextBox ID="PassWord_T" runat="server" TextMode="Password" /><br />
确认密码：<asp:TextBox ID="RPassWord_T" runat="server" TextMode="Password" /><br />
<asp:Button ID="ChangPwd_Btn" runat="server" Text="修改密码" OnClick="ChangPwd_Btn_Click" />
</div>
</form>
</body>
</html>
