public partial class Templates
{
    protected global::System.Web.UI.WebControls.DropDownList ddlTemplates;
}
