/*
 * Completes a password reset from a link carrying Uid and key query values. The key must equal the
 * user's stored seturl, and the part after its first comma must be a date no more than one day
 * old. Page_Load applies this check to decide whether to show the form. ChangPwd_Btn_Click repeats
 * it through IsResetKeyValid before saving the MD5DZ hash of the new password. Clearing seturl on
 * save means the same link no longer matches.
 */
using System;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using EvreTix.BLL;
using EvreTix.Common;
using EvreTix.Model;

public class User_FindPwd : System.Web.UI.Page
{
    protected Label UserName_L;
    protected TextBox PassWord_T;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected RegularExpressionValidator RegularExpressionValidatorPassword;
    protected TextBox RPassWord_T;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected CompareValidator CompareValidator1;
    protected Button ChangPwd_Btn;
    protected HtmlGenericControl changpwd_div;
    protected HtmlForm form1;

    protected B_User userBll = new B_User();
    protected M_UserInfo userMod = new M_UserInfo();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["key"]) && !string.IsNullOrEmpty(Request.QueryString["Uid"]))
        {
            string key = Request.QueryString["key"];
            // A non-numeric Uid makes Convert.ToInt32 throw before any check runs.
            int Uid = Convert.ToInt32(Request.QueryString["Uid"]);
        
            userMod = userBll.GetSelect(Uid);
            if (userMod.seturl != key)
            {
                changpwd_div.Visible = false;
                function.WriteErrMsg("链接已失效！");
                return;
            }           
            else
            {
                DateTime datetime = DataConverter.CDate(userMod.seturl.Split(',')[1]);
                // The link expires 24 hours after the time stored in the key. For example, a key
                // stamped at 09:00 is refused after 09:00 the next day.
                if (datetime.AddDays(1) < DateTime.Now)
                {
                    changpwd_div.Visible = false;
                    function.WriteErrMsg("链接已失效！");
                    return;
                }
                else
                {
                    UserName_L.Text = userMod.UserName;
                    changpwd_div.Visible = true;
                }
            }

        }
        else
        {
            changpwd_div.Visible = false;
            function.WriteErrMsg("链接已失效！" );
        }
    }
    protected void ChangPwd_Btn_Click(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["Uid"]))
        {
            // The key is checked again on the postback because the link can expire, or the query
            // can differ, between showing the form and submitting it.
            userMod = userBll.GetSelect(Convert.ToInt32(Request.QueryString["Uid"]));
            if (!IsResetKeyValid(userMod, Request.QueryString["key"]))
            {
                changpwd_div.Visible = false;
                function.WriteErrMsg("链接已失效！");
                return;
            }
            userMod.UserPwd = StringHelper.MD5DZ(PassWord_T.Text.Trim());
            // Emptying seturl makes any later request with the old key fail the equality test.
            userMod.seturl = "";
            userBll.UpDateUser(userMod);          
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "", "alert('修改成功！');location.href='/User/Login.aspx'", true);
        }
    }
    private bool IsResetKeyValid(M_UserInfo user, string key)
    {
        if (user == null || string.IsNullOrEmpty(key) || user.seturl != key)
            return false;
        string[] parts = key.Split(',');
        // Keys without a comma-separated date part are refused here rather than indexed.
        return parts.Length > 1 && DataConverter.CDate(parts[1]).AddDays(1) >= DateTime.Now;
    }
}
