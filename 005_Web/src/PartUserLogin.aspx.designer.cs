public partial class PartUserLogin
{
    protected global::System.Web.UI.WebControls.Literal ltTextStyleList;
}
