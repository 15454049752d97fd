public partial class UserList
{
    protected global::System.Web.UI.WebControls.Literal ltGroupName;

    protected global::System.Web.UI.WebControls.HyperLink hlAdministrator;

    protected global::System.Web.UI.WebControls.HyperLink hlRegister;

    protected global::System.Web.UI.WebControls.DropDownList ddlOperate;

    protected global::System.Web.UI.WebControls.GridView gvUser;

    protected global::Oblelor.Controls.PageLead plPage;
}
