public partial class FileList
{
    protected global::System.Web.UI.WebControls.DataList dlFiles;

    protected global::Oblelor.Controls.PageLead plPage;

    protected global::System.Web.UI.WebControls.DropDownList ddlOperate;

    protected global::Oblelor.Controls.NButton btnSend;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::System.Web.UI.WebControls.HiddenField HiddenFieldDataKeys;

    protected global::System.Web.UI.WebControls.HiddenField HiddenFieldFileID;

    protected global::System.Web.UI.WebControls.HiddenField LiteralFileName;

    protected global::System.Web.UI.WebControls.HiddenField FileNameHtml;
}
