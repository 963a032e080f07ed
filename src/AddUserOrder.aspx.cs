/*
 * Lets the logged-in user record an order for a customer named in a text box, optionally behind
 * the user's pay password. Page_Load hides the order panel and shows the password panel when the
 * current page path is listed in the user's seturl column. sure_Click then compares the MD5 of the
 * entered password with PayPassWord to reveal the panel. Two TextChanged handlers fill derived
 * fields. Button1_Click calls Add, which builds an M_UserOrderList from the text boxes and the
 * login's name and ID, saves it and redirects to the order list.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using EvreTix.BLL;
using EvreTix.Common;
using EvreTix.Components;
using EvreTix.Model;
using EvreTix.SQLDAL;

public class User_AddUserOrder : BasePage
{
    protected TextBox Second;
    protected Button sure;
    protected HtmlGenericControl Login;
    protected TextBox TextBox1;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected TextBox TextBox2;
    protected TextBox TextBox3;
    protected RegularExpressionValidator RegularExpressionValidator2;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected TextBox TextBox7;
    protected RegularExpressionValidator RegularExpressionValidator3;
    protected TextBox TextBox4;
    protected TextBox TextBox5;
    protected TextBox TextBox6;
    protected RegularExpressionValidator RegularExpressionValidator1;
    protected Button Button1;
    protected HtmlGenericControl DV_show;
    protected HtmlForm form1;

    B_User bu = new B_User();
    B_UserOrderList orderBll = new B_UserOrderList();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            string pagePath = Request.CurrentExecutionFilePath;
            // The lookup runs only on the first request, so the panel state chosen here carries
            // over postbacks through view state until sure_Click changes it.
            DataTable userTable = Sql.Sel("ZL_User", "UserID=" + currentUser, "");
            if (userTable.Rows.Count != 0)
            {
                string seturl = userTable.Rows[0]["seturl"].ToString();
                string[] urls = seturl.Split(',');
                for (int i = 0; i < urls.Length; i++)
                {
                    // The match ignores case, so a seturl of "/User/AddUserOrder.aspx,/Other.aspx"
                    // gates a request for "/user/adduserorder.aspx".
                    if (urls[i].ToLower() == pagePath.ToLower())
                    {
                        DV_show.Visible = false;
                        Login.Visible = true;
                        break;
                    }
                }
            }
        }
    }
    protected void sure_Click(object sender, EventArgs e)
    {
        M_UserInfo info = bu.GetLogin();
        string userpassword = Second.Text;
        // Only the MD5 hashes are compared. On a match the order panel replaces the password
        // panel.
        if (StringHelper.MD5(userpassword) == info.PayPassWord)
        {
            DV_show.Visible = true;
            Login.Visible = false;
        }
        else
        {
            // On a mismatch the alert script is written ahead of the page markup, and the password
            // panel stays shown.
            Response.Write("<script>alert('密码错误,请重新输入！');</script>");
            DV_show.Visible = false;
            Login.Visible = true;
        }
    }
    protected void TextBox2_TextChanged(object sender, EventArgs e)
    {
        string userName = TextBox1.Text;
        int userid = bu.GetUserAllUserID(userName);
        // A result of 0 means no user has that name, so TextBox2 shows a message instead of a base
        // ID.
        if (userid == 0)
        {
            TextBox2.Text = "没有对应用户";
        }
        else
        {
            TextBox2.Text = bu.GetUserBaseIDByUserID(userid);
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Add parses the price, quantity and score boxes with Convert. Non-numeric or empty text
        // throws there, so the alert, clearing and redirect below never run.
        Add();
        Response.Write("<script>alert('添加成功！');</script>");
        TextBox1.Text = "";
        TextBox2.Text = "";
        TextBox3.Text = "";
        TextBox4.Text = "";
        TextBox5.Text = "";
        TextBox6.Text = "";
        TextBox7.Text = "";
        Response.Redirect("../user/UserShop/OrderList.aspx");
    }
    protected void TextBox4_TextChanged(object sender, EventArgs e)
    {
        // TextBox7 holds the score that is also saved as the order's Score. For example, 200 with
        // IntegralPercentage 5 gives 200 * 5 / 100 = 10.
        double scores = Convert.ToDouble(TextBox7.Text);
        SiteConfigInfo siteinfo = SiteConfig.ConfigInfo();
        double JiFen = scores * siteinfo.UserConfig.IntegralPercentage / 100;
        TextBox4.Text = JiFen.ToString();
    }
    public void Add()
    {
        M_UserOrderList p = new M_UserOrderList();
        string userName = TextBox1.Text;

        int uid = bu.GetUserAllUserID(userName);
        double price = Convert.ToDouble(TextBox3.Text);
        int number = Convert.ToInt32(TextBox6.Text);
        // The order total is unit price times quantity. For example, 12.5 and 4 give 50.
        double OrderAmounts = price * number;


        p.id = 0;
        // The receiver, Reuser, Rename and SId all come from the logged-in user, while Userid
        // comes from the name typed in TextBox1.
        p.Receiver = bu.GetLogin().UserName;
        p.Jiedao =  "";
        p.Email = "";
        p.Payment = 1;
        p.Invoice = "";
        p.ColonelTime = System.DateTime.Now;
        p.Deliverytime = 1;
        p.Phone = "";
        p.ZipCode = "";
        p.Mobile = 1;
        p.MobileNum = "";
        p.Delivery = 1;
        // The 21-character timestamp is cut to its first 15 characters. That keeps year through
        // seconds plus the tenths digit after "DD".
        p.OrderNo = "DD" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff").Substring(0, 15); //订单号 
        p.Reuser = bu.GetLogin().UserName;
        p.Rename = bu.GetLogin().UserName;
        p.SId = bu.GetLogin().UserID;
        p.Guojia =  "";
        p.Shengfen =  "";
        p.Chengshi =  "";
        p.Diqu =  "";
        p.Outstock = 0;
        p.Ordermessage =  "";
        p.Merchandiser =  "";
        p.Internalrecords =  ""; 
        p.Ordersamount = OrderAmounts;
        p.Receivablesamount = 0.00;
        p.Specifiedprice = Convert.ToDouble(TextBox3.Text);
        p.Freight = 0.00;
        p.Developedvotes = 0;
        p.OrderStatus = 0;
        p.Paymentstatus = 0;
        p.StateLogistics = 0;
        p.Signed = 0;
        p.Settle = 0;
        p.Aside = 0;
        p.Suspended = 0;
        // The order type comes from the "types" query value rather than from any field on the
        // form.
        p.Ordertype = DataConverter.CLng(Request.QueryString["types"]);
        p.packID = 1;
        p.AddTime = System.DateTime.Now;
        p.AddUser = "";
        p.ReceiTime = System.DateTime.Now.Date;
        p.Deveryinfo = "0";
        p.ExpressNum = "454545";
        p.Userid = uid;
        p.Score = DataConverter.CLng(TextBox7.Text);
        orderBll.Add(p);
    }
}
