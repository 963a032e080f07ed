/*
 * Builds a MECARD-style business-card QR code for the logged-in user on every page load. The code
 * is saved as an image file under the upload directory, shown in ImgCode and recorded through
 * B_QrCode. CreateTDC assembles the card text from the user's base profile and fills the shared
 * Mcode field with type, level, version and contents. SaveCode then re-encodes that text, writes
 * the file and inserts Mcode with its URL and creation time. The scale and version fields
 * configure the encoder.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using EvreTix.Common;
using EvreTix.BLL;
using EvreTix.Model;
using ThoughtWorks.QRCode.Codec;
using EvreTix.Components;

public partial class User_Left : System.Web.UI.Page
{
    B_User buser = new B_User();
    B_QrCode Bcode = new B_QrCode();
    M_QrCode Mcode = new M_QrCode();
    int scale = 4;
    int version = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        CreateTDC();
    }

    private System.Drawing.Image SaveCode(QRCodeEncoder qrCodeEncoder, string data, System.Drawing.Image image,int Type)
    {

        // The passed image is disposed and replaced by a fresh encoding of the same data, this
        // time with Encoding.Default rather than the UTF-8 used by the caller.
        image.Dispose();
        image = qrCodeEncoder.Encode(data, System.Text.Encoding.Default);

        using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(image))
        {
            using (MemoryStream ms = new MemoryStream())
            {
                string fname = "QrCode.jpg";

                if (fname.Length > 0 && fname.IndexOf(".") > 0)
                {
                    // fname is fixed, so exName always comes out as ".jpg".
                    string exName = fname.Substring(fname.LastIndexOf(".")).ToLower();

                    // 新文件名
                    Random rnd = new Random();
                    // rnd.Next(9999) yields 0 to 9998, and this number is appended after the
                    // timestamp to form the file name.
                    string random_filename = Convert.ToString(rnd.Next(9999));

                    if (!Directory.Exists(Server.MapPath(SiteConfig.SiteOption.UploadDir + "/QrCode")))
                    {

                        Directory.CreateDirectory(Server.MapPath(SiteConfig.SiteOption.UploadDir + "/QrCode"));

                    }
                    // The components are not zero-padded, so month 1 with day 12 and month 11 with
                    // day 2 both produce "112".
                    string timeStamp = Convert.ToString(DateTime.Now.Year) + Convert.ToString(DateTime.Now.Month) +
                                Convert.ToString(DateTime.Now.Day) +
                                Convert.ToString(DateTime.Now.Hour) + Convert.ToString(DateTime.Now.Minute) +
                                Convert.ToString(DateTime.Now.Second) +
                                Convert.ToString(DateTime.Now.Millisecond);
                                
                    // rpath is a site-relative path, and Server.MapPath turns it into the disk
                    // location.
                    string rpath = SiteConfig.SiteOption.UploadDir + "/QrCode/" + timeStamp + random_filename + exName;

                    // If the save fails, the exception is written to the response and the image is
                    // returned without setting ImgCode or inserting a record.
                    try
                    {

                        image.Save(Server.MapPath(rpath));

                    }
                    catch (System.Exception ex)
                    {

                        Response.Write(ex);
                        return image;
                    }

                    ImgCode.ImageUrl = rpath;
                    // The stored URL is relative to the upload directory, unlike the full rpath
                    // given to ImgCode.
                    Mcode.ImageUrl = "QrCode/" + timeStamp + random_filename + exName;
                    Mcode.CreateTime = System.DateTime.Now;
                    Bcode.GetInsert(Mcode);

                }

            }
        }
        // The new image is returned so that the caller's finally block disposes it.
        return image;
    }

    #region 生成名片二维码
    protected void CreateTDC()
    {
        // GetLogin supplies the current user, whose ID selects the base profile the card is built
        // from.
        M_UserInfo mu = buser.GetLogin();
        M_Uinfo mu2 = buser.GetUserBaseByuserid(mu.UserID);
        ImgCode.ImageUrl = null;
        QRCodeEncoder qe = new QRCodeEncoder();
        qe.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
        qe.QRCodeScale = scale;
        qe.QRCodeVersion = version;
        qe.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.L;
        // Each MECARD field is prefixed with a space and ends with a semicolon.
        string data = "MECARD:" ;
        data += " N:" + mu2.TrueName + ";";
        data += " TITLE:" + mu2.Position + ";";
        data += " ORG:" + mu2.CompanyName + ";";
        data += " TEL:" + mu2.Mobile + ";";
        data += " EMAIL:" + mu2.Email + ";";
        data += " X-MSN:" + mu2.MSN + ";";
        data += " X-QQ:" + mu2.QQ + ";";
        string homepage=mu2.HomePage;
        if (homepage.IndexOf("http://") >= 0)
        {
            data += " 主页:" + homepage + ";";
        }
        else
        {
            data += " 主页:http://" + homepage + ";";
        }
       
        // This first encoding is only disposed inside SaveCode, which then encodes the data again.
        System.Drawing.Image image = qe.Encode(data, Encoding.UTF8);
        try
        {
            Mcode.CodeType = "名片";
            Mcode.CodeLevel = QRCodeEncoder.ERROR_CORRECTION.L.ToString();
            Mcode.CodeVersion = version.ToString();
            Mcode.CodeContents = data;
            Mcode.Type = 1;
            // Assigning the returned image lets the finally block dispose the image SaveCode
            // created.
            image = SaveCode(qe, data, image,1);
        

        }
        catch (System.Exception ex)
        {

            Response.Write(ex);

        }
        finally
        {
            if (image != null)
            {
                image.Dispose();
                image = null; //一定不要遗漏了这一句,否则还是会引起"GDI+ 中发生一般性错误" .在读取这个图片的地方释放对象是没用的
            }

        }
       


    }

    #endregion
}
