public partial class PartNewsShow
{
    protected global::System.Web.UI.WebControls.Literal ltTextStyleList;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
