<%@ Page Language="C#" Inherits="User_K3_vip" %>
<html>
<head><title>手机号码</title></head>
<body>
<form id="form1" runat="server">
手机：<input type="text" id="Mobile" runat="server" />
<input type="submit" value="保存" />
</form>
</body>
</html>
