public partial class PayList
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::System.Web.UI.WebControls.Repeater rptPayList;

    protected global::System.Web.UI.WebControls.TextBox tbDescription;
}
