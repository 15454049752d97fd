public partial class PartDownClass
{
    protected global::System.Web.UI.WebControls.Literal ltTextStyleList;

    protected global::System.Web.UI.WebControls.Repeater rptDownClassList;

    protected global::System.Web.UI.WebControls.DropDownList ddlPages;
}
