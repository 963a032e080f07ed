/*
 * Lets a logged-in user change their mobile number and copies it into the icvip table of a second
 * database named by the "Plug Connection String" setting. On the first load the stored mobile
 * fills the input. On postback the posted value is saved through UpdateBase, and AddMobile2K3
 * either updates the icvip row whose FName equals the login name or inserts a new row. The
 * response is then flushed and closed, so a postback renders only the success text or an exception
 * message.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Data.OleDb;
using System.Data;
using EvreTix.Model;
using EvreTix.BLL;

public class User_K3_vip : System.Web.UI.Page
{
    protected HtmlInputText Mobile;
    protected HtmlForm form1;

    public string connectionString = ConfigurationManager.ConnectionStrings["Plug Connection String"].ConnectionString;
    public string cmdText = string.Empty;
    B_User b_User = new B_User();
    M_Uinfo m_Uinfo = new M_Uinfo();
    protected void Page_Load(object sender, EventArgs e)
    {   
        b_User.CheckIsLogin();
        m_Uinfo = b_User.GetUserBaseByuserid(b_User.GetLogin().UserID);
        if (IsPostBack)
        {
            // Request["Mobile"] looks the name up across query string, form, cookies and server
            // variables, taking the posted input under normal use.
            m_Uinfo.Mobile = Request["Mobile"];
            b_User.UpdateBase(m_Uinfo);
            AddMobile2K3();
            // Returning here skips refilling the input, since AddMobile2K3 has already closed the
            // response.
            return;
        }
        Mobile.Value = m_Uinfo.Mobile;

    }
    protected void AddMobile2K3()
    { 
        
        try
        {
           
            SqlConnection Conn = new SqlConnection(connectionString);
            Conn.Open();

            cmdText = "select count(*) from icvip where FName=@FName";
            SqlCommand vComm = new SqlCommand(cmdText, Conn);
            vComm.CommandType = CommandType.Text;
            vComm.Parameters.AddWithValue("@FName", b_User.GetLogin().UserName ?? "");
            // An existing row for the login name is updated in place. Otherwise a new member row
            // is built.
            if (Convert.ToInt32(vComm.ExecuteScalar()) > 0)
            {
                cmdText = "update icvip set FMobile=@FMobile where FName=@FName";              
                SqlCommand vComm1 = new SqlCommand(cmdText, Conn);
                vComm1.CommandType = CommandType.Text;
                vComm1.Parameters.AddWithValue("@FMobile", m_Uinfo.Mobile ?? "");
                vComm1.Parameters.AddWithValue("@FName", b_User.GetLogin().UserName ?? "");
                vComm1.ExecuteScalar();
            }
            else 
            {
                //会员主表数据开始

                //会员ID
                cmdText = "select max(fid) from icvip";
                SqlCommand vComm1 = new SqlCommand(cmdText, Conn);
                vComm1.CommandType = CommandType.Text;
                // New IDs are the current maximum plus one, for example 57 becomes 58. On an empty
                // table max returns NULL, and the conversion throws into the catch block.
                int Fid = Convert.ToInt32(vComm1.ExecuteScalar()) + 1;

                //会员卡号
                cmdText = "select max(fvipnumber) from icvip";
                SqlCommand vComm2 = new SqlCommand(cmdText, Conn);
                vComm2.CommandType = CommandType.Text;
                // The card number uses Int64, so values above the Int32 range still increment.
                Int64 FVIPNumber = Convert.ToInt64(vComm2.ExecuteScalar()) + 1;

                //姓名
                string FName = b_User.GetLogin().UserName;

                //证件类型
                string FVIPID = "";

                //联系电话
                string FMobile = m_Uinfo.Mobile;

                //建立会员开始
                cmdText = "insert into ICVIP" +
                    "(FID,FIDForTran,FClassTypeID,FTranClassTypeID,FVIPNumber,FName,FVIPID,FSex,FBirthDay,FJob,FEducation,FIncome,FFamilySize,FTel,FMobile,FEmail,FNationality,FQQ,FMSN,FEmailTake,FMobileTake,FCity,FBusness,FCommunity,FVehicle,FIdentity,FNative,FAddr,FZipCodeA,FAddrJob,FZipCodeJ,FNote,FGUID,FVIN,FModel,FReviewDate,FLicenseDate,FInsuranceDate,FMileage,FTranStatus,FInformation,FHightBloodSugar,FHightBloodPressure,FCoronaryHeartDisease,FInsomnia,FImmunity,FDate,FDate1,FText,FText1)" +
              "values"+
    "("+Fid+",0,	1005302,1005526,"+FVIPNumber+",@FName,@FVIPID,1,NULL,	0,1005,0,0,'',@FMobile,'',1001,'','',	0,	0,0,0,0,0,1,'','','','','','',newid(),'','',NULL,NULL,NULL,0,0,0,0,0,0,0,0,NULL,NULL,'','')	";               
                // Fid and FVIPNumber are joined into the statement text as numbers. Name, ID type
                // and mobile go in as parameters, and newid() fills FGUID.
                SqlCommand vComm3 = new SqlCommand(cmdText, Conn);
                vComm3.CommandType = CommandType.Text;
                // The insert may run for up to 300 seconds before the command times out.
                vComm3.CommandTimeout = 300;
                vComm3.Parameters.AddWithValue("@FName", FName ?? "");
                vComm3.Parameters.AddWithValue("@FVIPID", FVIPID);
                vComm3.Parameters.AddWithValue("@FMobile", FMobile ?? "");
                vComm3.ExecuteScalar();
                //建立会员结束

                //会员主表数据结束
            }

            Conn.Close();
            Response.Write("导入成功");
        }
        catch (Exception ex)
        {
            // Any failure, from opening the connection to the insert, is reported to the browser
            // as the exception message only.
            Response.Write(ex.Message);
        }
        // Flushing and closing ends the response, so no page markup follows the written text.
        Response.Flush();
        Response.Close();
    }
}
