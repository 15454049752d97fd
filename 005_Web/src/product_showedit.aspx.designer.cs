public partial class ProductShowEdit
{
    protected global::System.Web.UI.WebControls.Literal ltPageTitle;

    protected global::System.Web.UI.WebControls.Literal ltParentID;

    protected global::Oblelor.Controls.NTextBox tbTitle;

    protected global::System.Web.UI.WebControls.DropDownList ddlProductClass;

    protected global::Oblelor.Controls.NTextBox tbPrice;

    protected global::Oblelor.Controls.NTextBox tbClickSum;

    protected global::System.Web.UI.WebControls.HiddenField hdPhoto;

    protected global::System.Web.UI.WebControls.Image imgPhoto;

    protected global::System.Web.UI.WebControls.CheckBox cbRecommendType;

    protected global::System.Web.UI.WebControls.CheckBox cbGoodType;

    protected global::System.Web.UI.WebControls.CheckBox cbNewType;

    protected global::System.Web.UI.WebControls.TextBox tbDescription;

    protected global::Oblelor.Controls.Editor eProductContent;
}
