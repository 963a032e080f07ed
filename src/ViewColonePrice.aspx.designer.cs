public partial class User_ViewColonePrice
{
    protected global::System.Web.UI.WebControls.Label lblOl;
    protected global::System.Web.UI.WebControls.Label lblNum;
    protected global::System.Web.UI.WebControls.Label lblPrice;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl view;
}
