/*
 * Activates a pending user account from a user name and check number, which are prefilled from the
 * query string on the first load. On button click it looks the user up by name and rejects users
 * whose status is already Normal. It then compares the stored check number with the one entered,
 * stores the hashed new password and moves the status forward. A missing base-profile record is
 * created with empty defaults before the nickname and mobile are written, and the user row is
 * saved last. Users who reach Normal are logged in and redirected, while others get a message that
 * an administrator must still enable the account.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.Components;
using EvreTix.BLL;
using EvreTix.Common;
using EvreTix.Model;
using EvreTix.API;
using System.Data.SqlClient;

public partial class manage_User_AddUserCheck : System.Web.UI.Page
{
    protected ApiAction api = new ApiAction();

    protected void Page_Load(object sender, EventArgs e)
    {
        
        // Filling the boxes only on the first load keeps whatever the user typed across postbacks.
        if (!IsPostBack)
        {

            TxtUserName.Text = Request.QueryString["UserName"];

            TxtCheckNum.Text = Request.QueryString["CheckNum"];

        }

    }
    protected void BtnRegCheck_Click(object sender, EventArgs e)
    {
        B_User buser = new B_User();
        M_UserInfo mui = buser.GetUserByName(this.TxtUserName.Text);
        if (!mui.IsNull)
        {
            M_Uinfo mu = buser.GetUserBaseByuserid(mui.UserID);

            // Every status other than Normal counts as still awaiting verification, and a Normal
            // user gets the already-verified message instead.
            if (mui.Status != (int)M_UserInfo.UserStatus.Normal)
            {
                
                // This is a plain ordinal string comparison, so the check number must match
                // exactly, including case.
                if (mui.CheckNum == TxtCheckNum.Text)
                {
                    mui.UserPwd = StringHelper.MD5(this.TxtPassword.Text);

                    // A RegNew user becomes NormalDisabled and still needs an administrator to
                    // enable the account, while any other non-Normal status goes straight to
                    // Normal.
                    mui.Status = mui.Status == (int)M_UserInfo.UserStatus.RegNew ? (int)M_UserInfo.UserStatus.NormalDisabled : (int)M_UserInfo.UserStatus.Normal;

                    // The base record counts as missing when it is null or its UserId is not
                    // positive. In that case it is filled with defaults, tied to this user's ID
                    // and inserted, and the update below then overwrites the nickname and mobile.
                    if (mu == null || mu.UserId <= 0)
                    {
                        if (mu == null)
                        {
                            mu = new M_Uinfo();
                        }
                        mu.Address = "";
                        mu.BirthDay = "";
                        mu.FaceHeight = 56;
                        mu.FaceWidth = 56;
                        mu.UserFace = "";
                        mu.Fax = "";
                        mu.HomePage = "";
                        mu.ICQ = "";
                        mu.HomePhone = "";
                        mu.IDCard = "";
                        mu.Mobile = "";
                        mu.MSN = "";
                        mu.OfficePhone = "";
                        mu.Privating = 0;
                        mu.PHS = "";
                        mu.QQ = "";
                        mu.Sign = "";
                        mu.TrueName = "";
                        mu.UC = "";
                        mu.UserSex = false;
                        mu.Yahoo = "";
                        mu.ZipCode = "";
                        mu.HoneyName="";
                        mu.CardType = "";
                        mu.UserId = mui.UserID;
                        buser.AddBase(mu);

                    }
                    mu.HoneyName = txtN.Text;
                    mu.Mobile = txtMobile.Text;
                    buser.UpdateBase(mu);
                    // The base profile is saved before the user row with its new password and
                    // status.
                    buser.UpDateUser(mui);
                     
                    // Only accounts that reached Normal are logged in through SetLoginState with
                    // "Day" and sent to the user centre.
                    if (mui.Status == (int)M_UserInfo.UserStatus.Normal)
                    {
                        buser.SetLoginState(mui, "Day");
                        Response.Redirect("/User/Default.aspx");
                    }
                    else
                    {
                        function.WriteSuccessMsg("恭喜你通过了Email验证。请等待管理开通你的帐号。开通后，你就正式正为本站的一员了。");
                    }
                }
                else
                {
                    function.WriteErrMsg("验证码不正确");
                }
            }
            else
            {
                function.WriteErrMsg("你已通过验证，请返回会员中心登录。");
            }
        }
        else
        {
            function.WriteErrMsg("不存在此用户");
        }

    }

}
