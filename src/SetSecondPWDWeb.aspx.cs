/*
 * Toggles second-password protection for the current user by adding or removing the SetSecondPwd
 * page path in the comma-separated seturl column of their ZL_User row. Page_Load reads that list
 * to choose which of the open and close buttons is enabled, open_Click appends the path, and
 * close_Click rewrites the list without it; each handler rereads the row from the database.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using EvreTix.BLL;
using EvreTix.Model;

public partial class User_SetSecondPWDWeb : BasePage
{
    B_User b_user = new B_User();
    M_UserInfo m_user = new M_UserInfo();
       

    
    protected void Page_Load(object sender, EventArgs e)
    {

        

        int userid = this.currentUser;
        // Kept with its trailing comma because stored entries are each followed by one, so it is
        // compared against an entry plus a comma.
        string fileurl = "/user/SetSecondPwd.aspx,";
        System.Data.DataTable dataTable = EvreTix.SQLDAL.Sql.Sel("ZL_User", "UserID", userid);
        
        if (dataTable.Rows.Count != 0)
        {

            string seturl = dataTable.Rows[0]["seturl"].ToString();

            string[] arr = seturl.Split(',');
            for (int i = 0; i <= arr.Length - 1; i++)
            {
                if (arr[i] + "," == fileurl) { open.Enabled = false; close.Enabled = true; }
            }


        }


    }
    protected void open_Click(object sender, EventArgs e)
    {

        int userid = this.currentUser; string fileurl = "/user/SetSecondPwd.aspx,";
        System.Data.DataTable dataTable = EvreTix.SQLDAL.Sql.Sel("ZL_User", "UserID", userid);


        string seturl = dataTable.Rows[0]["seturl"].ToString(); seturl = seturl + fileurl;

        BDULogic.GSManageLogic.UpdateSeturl(userid, seturl);
        open.Enabled = false;
        close.Enabled = true;


    }
    protected void close_Click(object sender, EventArgs e)
    {
        string newSeturl = "";

        int userid = this.currentUser;
        string fileurl = "/user/SetSecondPwd.aspx,";
        System.Data.DataTable dataTable = EvreTix.SQLDAL.Sql.Sel("ZL_User", "UserID", userid);
        if (dataTable.Rows.Count != 0)
        {
            string seturl = dataTable.Rows[0]["seturl"].ToString();


            string[] arr = seturl.Split(',');
            
            for (int i = 0; i <= arr.Length - 1; i++)
            {
                // Matches ignoring case and drops empty pieces: "/a.aspx,/user/SetSecondPwd.aspx,"
                // splits into "/a.aspx", "/user/SetSecondPwd.aspx" and "", leaving "/a.aspx,".
                if (arr[i] != "" && (arr[i] + ",").ToLower() != fileurl.ToLower()) {newSeturl += arr[i] + ",";}
                
            }
            BDULogic.GSManageLogic.UpdateSeturl(userid, newSeturl);
            open.Enabled = true;
            close.Enabled = false;

        }

    }

}
