public partial class User_SetSecondPWDWeb
{
    protected global::System.Web.UI.WebControls.Button open;
    protected global::System.Web.UI.WebControls.Button close;
}
