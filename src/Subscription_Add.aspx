<%@ Page Language="C#" Inherits="Subscription_Add" %>
