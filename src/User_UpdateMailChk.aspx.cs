/*
 * Changes the logged-in user's email to the mail query value when the UserName query value equals
 * that user's name, and reports the outcome in msgText with a link to the member centre. The work
 * runs only on the first, non-postback request, after the login check.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class User_UpdateMailChk : System.Web.UI.Page
{
    EvreTix.BLL.B_User buser = new EvreTix.BLL.B_User();
    protected void Page_Load(object sender, EventArgs e)
    {
        buser.CheckIsLogin();
        if (!IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request.QueryString["mail"]) && !string.IsNullOrEmpty(Request.QueryString["UserName"]))
            {
                EvreTix.Model.M_UserInfo minfo = buser.GetLogin();
                string email = Request.QueryString["mail"];

                // The == comparison is ordinal and case-sensitive, so a name differing only in
                // case takes the failure branch.
                if (minfo.UserName == Request.QueryString["UserName"])  
                {
                    buser.UpdateEmailByuid(email, minfo.UserID);
                    // The address is HTML-encoded because it shares this text with a raw link, so
                    // markup in it is not rendered.
                    msgText.Text = "恭喜您的邮箱修改成功！" +HttpUtility.HtmlEncode(Request.QueryString["mail"]) + "进入<a href='/User/default.aspx'>会员中心</a>";
                }
                else
                {
                    msgText.Text = "邮箱修改失败！获取信息有误。进入<a href='/User/default.aspx'>会员中心</a>";
                }
            }
            else
            {
                msgText.Text = "邮箱修改失败！未能正确获取邮箱信息。进入<a href='/User/default.aspx'>会员中心</a>";
            }
        }
    }
}
