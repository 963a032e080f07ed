/*
 * Handles member records in ZL_User and ZL_UserBase, and the member login cookie. SetLoginState
 * writes the cookie. GetLogin reads it back by looking up the name and comparing passwords.
 * ClearCookie expires it, and CheckIsLogin redirects when GetLogin gives an empty record. Lookups
 * that find no row return empty models, not null.
 */
using System;
using System.Web;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    public class B_User
    {
        /// <summary>
        /// SetLoginState, GetLogin and ClearCookie all use this name, so they write, read and
        /// expire the same cookie.
        /// </summary>
        private const string CookieName = "UserState";

        public M_UserInfo GetUserByName(string userName)
        {
            return Sql.GetModel<M_UserInfo>(Sql.Query("SELECT * FROM ZL_User WHERE UserName=@p0", userName));
        }
        public M_UserInfo GetSelect(int userId)
        {
            return Sql.GetModel<M_UserInfo>(Sql.Sel("ZL_User", "UserID", userId));
        }
        public int GetUserAllUserID(string userName)
        {
            // Returns 0 when no member has that name, because the empty model keeps UserID at 0.
            return GetUserByName(userName).UserID;
        }
        /// <summary>
        /// 会员基本信息中的证件号码
        /// </summary>
        public string GetUserBaseIDByUserID(int userId)
        {
            // Null when the member has no ZL_UserBase row.
            return GetUserBaseByuserid(userId).IDCard;
        }
        public M_Uinfo GetUserBaseByuserid(int userId)
        {
            return Sql.GetModel<M_Uinfo>(Sql.Sel("ZL_UserBase", "UserId", userId));
        }
        public void AddBase(M_Uinfo info)
        {
            Sql.Insert("ZL_UserBase", info, null);
        }
        public void UpdateBase(M_Uinfo info)
        {
            Sql.Update("ZL_UserBase", info, "UserId");
        }
        public void UpDateUser(M_UserInfo info)
        {
            // Every writable property is written, so fields left unset overwrite their columns
            // with default values such as null or 0.
            Sql.Update("ZL_User", info, "UserID");
        }
        public void UpdateEmailByuid(string email, int userId)
        {
            Sql.Execute("UPDATE ZL_User SET Email=@p0 WHERE UserID=@p1", email, userId);
        }
        /// <summary>
        /// 写入登录Cookie：用户名与密码
        /// </summary>
        public void SetLoginState(M_UserInfo info, string saveTime)
        {
            HttpCookie cookie = new HttpCookie(CookieName);
            cookie.Values["UserName"] = HttpUtility.UrlEncode(info.UserName);
            cookie.Values["Password"] = info.UserPwd;
            // Any other value leaves Expires unset, so the cookie lasts only for the browser
            // session.
            if (saveTime == "Day")
                cookie.Expires = DateTime.Now.AddDays(1);
            HttpContext.Current.Response.Cookies.Add(cookie);
        }
        /// <summary>
        /// 当前登录的会员，未登录或密码已改时返回空记录
        /// </summary>
        public M_UserInfo GetLogin()
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies[CookieName];
            if (cookie == null || string.IsNullOrEmpty(cookie.Values["UserName"]))
                return new M_UserInfo();
            M_UserInfo info = GetUserByName(HttpUtility.UrlDecode(cookie.Values["UserName"]));
            return info.UserPwd == cookie.Values["Password"] ? info : new M_UserInfo();
        }
        public void ClearCookie()
        {
            HttpCookie cookie = new HttpCookie(CookieName);
            // An expiry date in the past makes the browser drop the stored cookie.
            cookie.Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies.Add(cookie);
        }
        /// <summary>
        /// 未登录时转到登录页
        /// </summary>
        public void CheckIsLogin()
        {
            // Response.Redirect ends the response, so the calling page does not go on.
            if (GetLogin().IsNull)
                HttpContext.Current.Response.Redirect("/User/Login.aspx?ReturnUrl=" + HttpUtility.UrlEncode(HttpContext.Current.Request.RawUrl));
        }
    }
}
