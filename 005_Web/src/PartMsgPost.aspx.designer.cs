public partial class PartMsgPost
{
    protected global::System.Web.UI.WebControls.Literal ltTextStyleList;
}
