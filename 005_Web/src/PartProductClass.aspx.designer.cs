public partial class PartProductClass
{
    protected global::System.Web.UI.WebControls.Literal ltTextStyleList;

    protected global::System.Web.UI.WebControls.Repeater rptProductClassList;

    protected global::System.Web.UI.WebControls.DropDownList ddlPages;
}
