/*
 * Prepares settings for an upload page from a comma-separated content request value and records
 * uploaded files in the user's file store. Page_Load reads key=value segments into MaxSize, type
 * (a semicolon-separated list of *.ext filters) and dir, falling back to the site's configured
 * upload extensions when no extension list is given. AddCloud reads a file already saved under
 * /UploadFiles/ plus the user name plus dir, hashes it with MD5 and saves a file record carrying a
 * random eight-character extraction code and a download URL on the current host.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class Uploadify : System.Web.UI.Page
{
    protected string dir = string.Empty;
    public string MaxSize = string.Empty;
    protected string type = string.Empty;
    public string FileUrl = string.Empty;
    protected EvreTix.BLL.B_User buser = new EvreTix.BLL.B_User();
    protected EvreTix.BLL.B_File bfile = new EvreTix.BLL.B_File();
    protected EvreTix.Model.User.M_File m_File = new EvreTix.Model.User.M_File();
    /// <summary>
    /// Pipe-separated extension list from site configuration, used when content names no extensions
    /// or gives * or an empty value.
    /// </summary>
    private string m_FileExtArr;
    protected void Page_Load(object sender, EventArgs e)
    {
        m_FileExtArr = EvreTix.Components.SiteConfig.SiteOption.UploadFileExts;
        if (Request["content"] != null && Request["content"] != "")
        {
            // Each segment's key is matched by a case-insensitive substring test, and its value is
            // the part after the first =. Example: maxfilesize=10,uploadfileext=JPG|Png,dir=a b
            // gives MaxSize 10, type *.jpg;*.png and dir a+b.
            string[] strArr = Request["content"].Split(',');
            string[] FileExts;
            string[] DefaultExts;
            int i;
            foreach (string s in strArr)
            {
                if (s.ToLower().Contains("maxfilesize"))
                {
                    MaxSize = s.Split('=')[1];
                }
                if (s.ToLower().Contains("uploadfileext"))
                {
                    string exts = (s.Split('=')[1] == "*" || s.Split('=')[1] == "") ? m_FileExtArr : s.Split('=')[1];
                    type = "";
                    FileExts = exts.Split('|');
                    for (i = 0; i < FileExts.Length; i++)
                    {
                        FileExts[i] = FileExts[i].ToLower();
                        type = type + "*." + FileExts[i];
                        if (i < FileExts.Length - 1)
                            type += ";";
                    }
                }
                else if (type == "")
                {
                    DefaultExts = m_FileExtArr.Split('|');
                    for (i = 0; i < DefaultExts.Length; i++)
                    {
                        DefaultExts[i] = DefaultExts[i].ToLower();
                        type = type + "*." + DefaultExts[i];
                        if (i < DefaultExts.Length - 1)
                            type += ";";
                    }
                }
                if (s.ToLower().Contains("dir"))
                {
                    dir = Server.UrlEncode(s.Split('=')[1]);
                }

            }
        }
    }
    protected void AddCloud(string dir)
    {
        // The URL always uses http whatever scheme the request used; dir is appended straight
        // after the user name here and in the disk path below.
        string url = "http://" + HttpContext.Current.Request.Url.Authority + "/UploadFiles/" + buser.GetLogin().UserName;

        m_File.ExtractionCode = EvreTix.Common.function.GetRandomString(8);
        m_File.DownUrl = url + dir;
        m_File.State = 0;
        m_File.UserID = buser.GetLogin().UserID;
        m_File.FileName = dir;

        using (System.IO.FileStream fs = new System.IO.FileStream(Server.MapPath("/UploadFiles/" + buser.GetLogin().UserName + dir), System.IO.FileMode.Open))
        using (System.IO.BinaryReader r = new System.IO.BinaryReader(fs, System.Text.Encoding.Default))
        {
            // The whole file is read into memory and hashed; the hash is stored as uppercase hex
            // without separators, since BitConverter.ToString yields pairs such as 0A-1F.
            byte[] myByte = r.ReadBytes((int)fs.Length);
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] mybytes = md5.ComputeHash(myByte);
            string md5value = BitConverter.ToString(mybytes).Replace("-", "");
            m_File.FileMD5 = md5value;
            bfile.AddFile(m_File);
            fs.Flush();
            r.Close();
            fs.Close();
        }
    }
}
