/*
 * Finds the signed-in administrator from the ManageState cookie by looking up its name in
 * ZL_Manager and matching the stored password.
 */
using System;
using System.Web;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    public class B_Admin
    {
        /// <summary>
        /// 管理员登录Cookie所指的管理员，未登录或密码已改时返回空记录
        /// </summary>
        public M_AdminInfo GetAdminLogin()
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies["ManageState"];
            if (cookie == null || string.IsNullOrEmpty(cookie.Values["AdminName"]))
                return new M_AdminInfo();
            M_AdminInfo info = Sql.GetModel<M_AdminInfo>(Sql.Query("SELECT * FROM ZL_Manager WHERE AdminName=@p0", HttpUtility.UrlDecode(cookie.Values["AdminName"])));
            // An unknown name gives an empty model from GetModel, so that case also ends in an
            // empty record.
            return info.AdminPassword == cookie.Values["Password"] ? info : new M_AdminInfo();
        }
    }
}
