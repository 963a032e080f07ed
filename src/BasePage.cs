using System;
using EvreTix.BLL;

/// <summary>
/// 会员页面基类
/// </summary>
public class BasePage : System.Web.UI.Page
{
    /// <summary>
    /// 当前登录会员的UserID
    /// </summary>
    protected int currentUser
    {
        get { return new B_User().GetLogin().UserID; }
    }
}
