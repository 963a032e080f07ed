<%@ Page Language="C#" Inherits="User_mess" %>
