public partial class User_UpdateMailChk
{
    protected global::System.Web.UI.WebControls.Label msgText;
}
