public partial class NewsShowEdit
{
    protected global::System.Web.UI.WebControls.Literal ltPageTitle;

    protected global::System.Web.UI.WebControls.Literal ltParentID;

    protected global::Oblelor.Controls.NTextBox tbTitle;

    protected global::System.Web.UI.WebControls.DropDownList ddlNewsClass;

    protected global::System.Web.UI.WebControls.Image imgPhoto;

    protected global::System.Web.UI.WebControls.HiddenField hdPhoto;

    protected global::System.Web.UI.WebControls.CheckBox cbRecommendType;

    protected global::System.Web.UI.WebControls.TextBox tbDescription;

    protected global::Oblelor.Controls.Editor eNewsContent;
}
