<%@ Page Language="C#" Inherits="User_SetSecondPWDWeb" %>
<html>
<head><title>二级密码</title></head>
<body>
<form id="form1" runat="server">
<asp:Button ID="open" runat="server" Text="开启" OnClick="open_Click" />
<asp:Button ID="close" runat="server" Text="关闭" Enabled="false" OnClick="close_Click" />
</form>
</body>
</html>
