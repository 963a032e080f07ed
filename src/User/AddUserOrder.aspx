<%@ Page Language="C#" Inherits="User_AddUserOrder" %>
<html>
<head><title>添加订单</title></head>
<body>
<form id="form1" runat="server">
<div id="Login" runat="server" visible="false">
支付密码：<asp:TextBox ID="Second" runat="server" TextMode="Password" />
<asp:Button ID="sure" runat="server" Text="确定" OnClick="sure_Click" />
</div>
<div id="DV_show" runat="server">
会员名：<asp:TextBox ID="TextBox1" runat="server" AutoPostBack="true" OnTextChanged="TextBox2_TextChanged" /><br />
证件号：<asp:TextBox ID="TextBox2" runat="server" /><br />
单价：<asp:TextBox ID="TextBox3" runat="server" /><br />
积分：<asp:TextBox ID="TextBox7" runat="server" AutoPostBack="true" OnTextChanged="TextBox4_TextChanged" /><br />
折算金额：<asp:TextBox ID="TextBox4" runat="server" /><br />
备注：<asp:TextBox ID="TextBox5" runat="server" /><br />
数量：<asp:TextBox ID="TextBox6" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
</div>
</form>
</body>
</html>
