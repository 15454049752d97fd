public partial class UserMsgList
{
    protected global::System.Web.UI.WebControls.GridView gvMsgList;

    protected global::Oblelor.Controls.PageLead plPage;

    protected global::System.Web.UI.WebControls.DropDownList ddlOperate;

    protected global::Oblelor.Controls.NButton btnSend;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
