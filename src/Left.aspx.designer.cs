public partial class User_Left
{
    protected global::System.Web.UI.WebControls.Image ImgCode;
}
