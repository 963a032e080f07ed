<%@ Page Language="C#" Inherits="Uploadify" %>
<html>
<head><title>上传</title></head>
<body>
<div id="settings">MaxSize=<%= MaxSize %>;type=<%= type %>;dir=<%= dir %></div>
</body>
</html>
