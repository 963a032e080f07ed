/*
 * Logs the current user out of the passport system and the site. It optionally embeds a hidden
 * iframe that calls a remote forum's logout page, when the Discuz setting is "True" and the
 * request is not an API call. It then backdates the user's last login time, clears the login
 * cookies and, for non-API calls, writes a script that sends the browser to the login page after
 * 500 ms.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EvreTix.API;
using EvreTix.BLL;
using EvreTix.Common;

namespace EvreTix.WebSite.User
{
    public class Logout : System.Web.UI.Page
    {
        protected HtmlHead Head1;

        B_User buser = new B_User();
        protected ApiAction api = new EvreTix.API.ApiAction();
        private ApiConfig ApiCfg = new ApiConfig("~/Config/pdo.config");
        protected void Page_Load(object sender, EventArgs e)
        {
            EvreTix.Model.M_UserInfo model = buser.GetLogin();
            api.Logout(model.UserName);//退出通行证系统
            // A "menu" value of "api" skips both the remote iframe and the client redirect,
            // leaving only the server-side logout.
            if (Request.QueryString["menu"] != "api"&&ApiCfg.Discuz=="True")//同步远程
            {
                string logoutUrl = "";
                if(ConfigurationManager.AppSettings["UC_API"].IndexOf("/uc_server")>-1)
                {
                  logoutUrl = ConfigurationManager.AppSettings["UC_API"].Replace("/uc_server", "") + "/logging.php?action=logout&formhash=formhash";
                }
                else
                {
                    logoutUrl = ConfigurationManager.AppSettings["UC_API"].Replace("/ucenter", "") + "/bbs/logging.php?action=logout&formhash=formhash";
                }
                // The zero-size iframe makes the browser load the remote logout page, so the
                // remote site's own cookies are cleared too.
                this.Response.Write("<iframe name=\"pasd\" id=\"pasd\" width=\"0px\" height=\"0px\" src=\"" + logoutUrl + "\"></iframe>");

            }
            if (model.UserID > 0)
            {
                model.LastLoginTimes = model.LastLoginTimes.AddMinutes(-3);
                buser.UpDateUser(model);//更新其在线实际为3分钟前
            }
            buser.ClearCookie();//清空cookides
            if (Request.QueryString["menu"] != "api")
            {
                string url = "";
                if (!string.IsNullOrEmpty(Request.QueryString["url"]))
                {
                    // "$$" stands in for "&" so a return URL with several query values survives as
                    // one parameter. For example, a.aspx?x=1$$y=2 becomes a.aspx?x=1&y=2.
                    url = Request.QueryString["url"].Replace("$$","&");
                }
                if (!string.IsNullOrEmpty(url))
                {
                    // JavaScriptStringEncode escapes quotes and similar characters so the URL
                    // stays inside the single-quoted script string.
                    Response.Write("<script>function gotourl(){location.href='/User/login.aspx?ReturnUrl=" + HttpUtility.JavaScriptStringEncode(url) + "';}setTimeout(\"gotourl();\", 500);</script>");
                }
                else
                    Response.Write("<script>function gotourl(){location.href='/User/login.aspx';}setTimeout(\"gotourl();\", 500);</script>");
            }
        }
    }
}
