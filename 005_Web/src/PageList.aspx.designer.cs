public partial class PageList
{
    protected global::System.Web.UI.WebControls.Repeater rptPageList;

    protected global::System.Web.UI.WebControls.Literal ltPageCount;

    protected global::System.Web.UI.WebControls.DropDownList ddlPageHeads;

    protected global::System.Web.UI.WebControls.DropDownList ddlPageFoots;
}
