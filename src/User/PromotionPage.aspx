<%@ Page Language="C#" Inherits="User_PromotionPage" %>
