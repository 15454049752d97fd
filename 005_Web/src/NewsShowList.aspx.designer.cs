public partial class NewsShowList
{
    protected global::System.Web.UI.WebControls.Literal ltClassName;

    protected global::System.Web.UI.WebControls.Literal ltParentID;

    protected global::System.Web.UI.WebControls.DropDownList ddlOperate;

    protected global::System.Web.UI.WebControls.GridView gvNewsShowList;

    protected global::Oblelor.Controls.PageLead plPage;
}
