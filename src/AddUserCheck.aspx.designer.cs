public partial class manage_User_AddUserCheck
{
    protected global::System.Web.UI.WebControls.TextBox TxtUserName;
    protected global::System.Web.UI.WebControls.TextBox TxtCheckNum;
    protected global::System.Web.UI.WebControls.TextBox TxtPassword;
    protected global::System.Web.UI.WebControls.TextBox txtN;
    protected global::System.Web.UI.WebControls.TextBox txtMobile;
}
