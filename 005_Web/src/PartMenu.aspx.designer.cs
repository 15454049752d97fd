public partial class PartMenu
{
    protected global::System.Web.UI.WebControls.Literal ltTextStyleList;

    protected global::System.Web.UI.WebControls.Literal ltPages;
}
