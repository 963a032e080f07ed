/*
 * Adds the posted content item to the logged-in user's subscription records unless one already
 * exists, then answers with an inline script that shows an alert and redirects. Page_Load checks
 * the login, looks up an existing record by content ID and user ID, copies the title from the
 * content's common data into a new record and inserts it. ScriptReturnUrl cleans the posted return
 * URL before it is spliced into each script, and Default.aspx is the target when it yields
 * nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class Subscription_Add : System.Web.UI.Page
{
    EvreTix.BLL.B_BookRead bread = new EvreTix.BLL.B_BookRead();
    EvreTix.BLL.B_Content bcontent = new EvreTix.BLL.B_Content();
    EvreTix.BLL.B_User buser = new EvreTix.BLL.B_User();
    protected void Page_Load(object sender, EventArgs e)
    {
        buser.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.Form["GeneralID"]))
        {
            int geneid = EvreTix.Common.DataConverter.CLng(Request.Form["GeneralID"]);
            // The value is concatenated into a JavaScript string literal in each alert script
            // below, so it is cleaned first; null or empty sends every redirect to Default.aspx.
            string rurl = ScriptReturnUrl(Request.Form["ReturnUrl"]);
            EvreTix.Model.M_BookRead bmodel = bread.GetSelectByGidAndUserid(geneid, buser.GetLogin().UserID,0);
            // A returned record with Id above 0 counts as an existing subscription, so the page
            // reports it and stops without inserting.
            if (bmodel != null && bmodel.Id > 0)
            {
                if (!string.IsNullOrEmpty(rurl))
                {
                    Response.Write("<script>alert('已存在我的订阅中,请重新选择!');location.href='" + rurl + "'; </script>");
                }
                else {
                    Response.Write("<script>alert('已存在我的订阅中,请重新选择!');location.href='Default.aspx'; </script>");
                }
                
                
                return;
            }
            EvreTix.Model.M_CommonData comm = bcontent.GetCommonData(geneid);
            // The item must resolve to common data with GeneralID above 0; otherwise nothing is
            // inserted and no script is written.
            if (comm != null && comm.GeneralID > 0)
            {
                bmodel.Title = comm.Title;
                bmodel.EffectTime = DateTime.Now;
                // The end time is a far-future date string, so the subscription has no practical
                // expiry.
                bmodel.EndTime = "9999/1/1 0:00:00";
                bmodel.Gid = geneid;
                bmodel.IsAudit = 0;
                bmodel.UserId = buser.GetLogin().UserID;

                int result = bread.GetInsert(bmodel);
                // Any result above 0 is treated as success; zero or less reports failure.
                if (result > 0)
                {
                    if (!string.IsNullOrEmpty(rurl))
                    {
                        Response.Write("<script>alert('添加成功!');location.href='" + rurl + "'; </script>");
                        
                        return;
                    }
                    Response.Write("<script>alert('添加成功!');location.href='Default.aspx'; </script>");
                }
                else
                {
                    if (!string.IsNullOrEmpty(rurl))
                    {
                        Response.Write("<script>alert('添加失败!');location.href='" + rurl + "'; </script>");
                        
                        return;
                    }
                    Response.Write("<script>alert('添加失败!');location.href='Default.aspx'; </script>");
                }
            }
        }
    }
    private static string ScriptReturnUrl(string url)
    {
        // Null or empty passes through unchanged, which makes callers fall back to Default.aspx.
        if (string.IsNullOrEmpty(url))
            return url;
        Uri absolute;
        if (Uri.TryCreate(url.Trim(), UriKind.Absolute, out absolute)
            && absolute.Scheme != Uri.UriSchemeHttp && absolute.Scheme != Uri.UriSchemeHttps)
            return null;
        // JavaScriptStringEncode escapes quotes, backslashes and control characters, so the value
        // stays inside the single-quoted literal it is placed in.
        return HttpUtility.JavaScriptStringEncode(url);
    }
}
