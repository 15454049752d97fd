public partial class PartList
{
    protected global::System.Web.UI.WebControls.Literal ltPart;

    protected global::System.Web.UI.WebControls.Repeater rptPartList;
}
