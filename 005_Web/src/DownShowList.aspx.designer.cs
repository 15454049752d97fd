public partial class DownShowList
{
    protected global::System.Web.UI.WebControls.Literal ltClassName;

    protected global::System.Web.UI.WebControls.Literal ltParentID;

    protected global::System.Web.UI.WebControls.DropDownList ddlOperate;

    protected global::System.Web.UI.WebControls.GridView gvDownShowList;

    protected global::Oblelor.Controls.PageLead plPage;
}
