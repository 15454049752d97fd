public partial class SiteBaseConfigEdit
{
    protected Oblelor.Controls.NTextBox tbSiteName;
    protected Oblelor.Controls.NTextBox tbBigPhotoWidth;
    protected Oblelor.Controls.NTextBox tbBigPhotoHeight;
    protected Oblelor.Controls.NTextBox tbSmallPhotoWidth;
    protected Oblelor.Controls.NTextBox tbSmallPhotoHeight;
    protected Oblelor.Controls.NTextBox tbTitle;
    protected System.Web.UI.WebControls.TextBox tbKeyword;
    protected System.Web.UI.WebControls.TextBox tbDescription;
    protected Oblelor.Controls.NButton btnSave;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
