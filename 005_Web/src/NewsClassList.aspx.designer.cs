public partial class NewsClassList
{
    protected global::System.Web.UI.WebControls.Literal ltClassName;

    protected global::System.Web.UI.WebControls.Literal ltParentID;

    protected global::System.Web.UI.WebControls.Repeater rptNewsClassList;

    protected global::Oblelor.Controls.NButton btnCreate;

    protected global::Oblelor.Controls.NButton btnSave;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
