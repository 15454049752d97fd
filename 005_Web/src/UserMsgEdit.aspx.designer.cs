public partial class UserMsgEdit
{
    protected global::System.Web.UI.WebControls.Literal ltPostUserName;

    protected global::System.Web.UI.WebControls.Literal ltPostAddTime;

    protected global::System.Web.UI.WebControls.Literal ltMsgContent;

    protected global::System.Web.UI.WebControls.Repeater rptReplyList;

    protected global::System.Web.UI.WebControls.TextBox tbContent;
}
