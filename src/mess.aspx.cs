/*
 * Answers plain-text requests chosen by the c query value, writing one short result to the
 * response for each. "order" writes the count of orders for today's date, "show" writes the
 * logged-in admin's chat-list row count and service seat ID as "count|id", and "mess" writes the
 * logged-in user's reply-message count with "$$$" and a link per message. Any other value writes
 * nothing.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.BLL;
using EvreTix.Model;

public partial class User_mess : System.Web.UI.Page
{
    B_IServerReply breply = new B_IServerReply();
    B_User buser = new B_User();
    B_OrderList bol = new B_OrderList();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["c"] == "mess")
        {
            ShowMess();
        }
        if (Request.QueryString["c"] == "show")
        {
            GetSeatinfo();
        }
        if (Request.QueryString["c"] == "order")
        {
            GetOrderinfo();
        }
    }

    private void GetOrderinfo() 
    {
        // ToShortDateString formats with the current culture, so the string passed depends on the
        // server's culture settings.
        System.Data.DataTable orders = bol.GetOrderBytime(System.DateTime.Now.ToShortDateString());
        
        Response.Write(orders.Rows.Count);
    
    } 
    private void GetSeatinfo() 
    {
        B_OnlineCusServ bonli = new B_OnlineCusServ();
        B_Admin badmin = new B_Admin();
        B_ServiceSeat bseat=new B_ServiceSeat();
        M_AdminInfo madmin = badmin.GetAdminLogin();
        string textContext = "";

        int layCount = 0;
        if (madmin != null && madmin.AdminId > 0) 
        {
            EvreTix.Model.M_ServiceSeat mseat = bseat.GetSelectByaid(madmin.AdminId);
            if (mseat != null && mseat.S_ID > 0) 
            {
                if (bonli.GetCharList(mseat.S_ID .ToString())!=null) 
                {
                    layCount = bonli.GetCharList(mseat.S_ID.ToString()).Rows.Count;
                    textContext = textContext + layCount + "|" + mseat.S_ID;
                }
            }
        
        }
        // Stays empty unless an admin is logged in, has a service seat and GetCharList returns a
        // table.
        Response.Write(textContext);
    }
    public void ShowMess()
    {
        
        string url = null;
        string jsOpenWin = null;
        int i;
        string htmlCon = "";
        DataTable bmess = breply.GetReadMess(0, buser.GetLogin().UserID);

        if (bmess != null && bmess.Rows.Count > 0) 
        {
            for (i = 0; i <= bmess.Rows.Count - 1; i++)
            {
                url = "/user/iServer/FiServerInfo.aspx?QuestionId=" + bmess.Rows[i]["questionid"];
                // Clicking a link loads the question page into the main_right element of the top
                // window instead of navigating this frame.
                jsOpenWin = "top.document.getElementById('main_right').src='" + url + "'";
                htmlCon = htmlCon + "<A href=\"javascript:void(0)\" hidefocus=\"true\" onclick=\"" + jsOpenWin + "\"><FONT color=#ff0000>" + HttpUtility.HtmlEncode(bmess.Rows[i]["title"].ToString()) + "</FONT></A><br/>";
            }
        }
        // With two messages the output is "2$$$" followed by both links; with none it is just "0".
        if (bmess != null && bmess.Rows.Count > 0)
            Response.Write(bmess.Rows.Count.ToString() + "$$$" + htmlCon);
        else
            Response.Write("0");
    }
}
