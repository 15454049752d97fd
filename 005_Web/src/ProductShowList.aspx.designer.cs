public partial class ProductShowList
{
    protected global::System.Web.UI.WebControls.Literal ltClassName;

    protected global::System.Web.UI.WebControls.Literal ltParentID;

    protected global::System.Web.UI.WebControls.GridView gvProductShowList;

    protected global::Oblelor.Controls.NButton btnCreate;

    protected global::Oblelor.Controls.PageLead plPage;

    protected global::System.Web.UI.WebControls.DropDownList ddlOperate;

    protected global::Oblelor.Controls.NButton btnSend;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
