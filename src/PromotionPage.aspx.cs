/*
 * Turns the query-string ID into a POST to Register.aspx by writing a form with the encoded value
 * in a hidden Promotion field.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class User_PromotionPage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        StringBuilder html = new StringBuilder();
        html.Append("<form name='myForm' action='Register.aspx' method='post' >");
        html.Append("<input type=\"hidden\" name=\"Promotion\" id=\"Promotion\" value=\"" + HttpUtility.HtmlAttributeEncode(Request.QueryString["ID"]) + "\" />");
        html.Append("</form>");
        Response.Write(html.ToString());
        // Comes after the form markup so myForm exists when this script runs.
        Response.Write("<script>window.myForm.submit();  </script>");
    }
}
