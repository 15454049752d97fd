public partial class UserOrderList
{
    protected global::System.Web.UI.WebControls.DropDownList ddlOperate;

    protected global::System.Web.UI.WebControls.GridView gvOrderList;

    protected global::Oblelor.Controls.PageLead plPage;
}
