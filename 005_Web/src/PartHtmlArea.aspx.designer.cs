public partial class PartHtmlArea
{
    protected global::System.Web.UI.WebControls.Literal ltStyles;

    protected global::Oblelor.Controls.Editor eContent;

    protected global::System.Web.UI.WebControls.DropDownList ddlScrollArrow;

    protected global::System.Web.UI.WebControls.DropDownList ddlScrollType;

    protected global::System.Web.UI.WebControls.TextBox tbScrollDistance;

    protected global::System.Web.UI.WebControls.Literal ltTextStyleList;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
