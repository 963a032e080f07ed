/*
 * Tells an outside service that a member has logged out, by a GET request to the UC_API app
 * setting, but only when pdo.config enables it.
 */
using System;
using System.Configuration;
using System.Net;
using System.Web;

namespace EvreTix.API
{
    public class ApiAction
    {
        /// <summary>
        /// 通知通行证服务器该用户已退出（未开启时不做任何事）
        /// </summary>
        public void Logout(string userName)
        {
            // pdo.config is read again on each call, and only the exact text True turns the
            // request on.
            if (new ApiConfig("~/Config/pdo.config").Discuz != "True")
                return;
            try
            {
                new WebClient().DownloadString(ConfigurationManager.AppSettings["UC_API"] + "?action=logout&username=" + HttpUtility.UrlEncode(userName));
            }
            catch (WebException)
            {
                // 通行证服务器不可达时不影响本站退出
            }
        }
    }
}
