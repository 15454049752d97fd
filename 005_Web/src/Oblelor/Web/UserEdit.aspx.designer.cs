namespace Oblelor.Web
{
    public partial class UserEdit
    {
        protected global::System.Web.UI.WebControls.Literal ltUserName;
        protected global::System.Web.UI.WebControls.DropDownList ddlUserGroup;
        protected global::Oblelor.Controls.NTextBox tbPassword;
        protected global::Oblelor.Controls.NTextBox tbEmail;
        protected global::Oblelor.Controls.NTextBox tbCompanyName;
        protected global::Oblelor.Controls.NTextBox tbSiteUrl;
        protected global::Oblelor.Controls.NTextBox tbQQ;
        protected global::Oblelor.Controls.NTextBox tbMsn;
        protected global::Oblelor.Controls.NTextBox tbQuestion;
        protected global::Oblelor.Controls.NTextBox tbAnswer;
        protected global::System.Web.UI.WebControls.RadioButtonList rblGender;
        protected global::System.Web.UI.WebControls.RadioButtonList rblIsLock;
        protected global::System.Web.UI.WebControls.Literal ltLoginDate;
        protected global::System.Web.UI.WebControls.Literal ltCreateDate;
        protected global::System.Web.UI.WebControls.Literal ltLogIP;
        protected global::System.Web.UI.WebControls.TextBox tbDescription;
        protected global::Oblelor.Controls.NButton btnSend;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
