<%@ Page Language="C#" Inherits="User_ViewColonePrice" %>
<html>
<head><title>团购价格</title></head>
<body>
<form id="form1" runat="server">
零售价：<asp:Label ID="lblOl" runat="server" /><br />
已售：<asp:Label ID="lblNum" runat="server" /><br />
当前价格：<asp:Label ID="lblPrice" runat="server" /><br />
<div id="view" runat="server"></div>
</form>
</body>
</html>
