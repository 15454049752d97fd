public partial class PartNewsClass
{
    protected global::System.Web.UI.WebControls.Literal ltTextStyleList;

    protected global::System.Web.UI.WebControls.Repeater rptNewsClassList;

    protected global::System.Web.UI.WebControls.DropDownList ddlPages;
}
