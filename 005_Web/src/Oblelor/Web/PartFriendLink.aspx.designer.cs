namespace Oblelor.Web
{
    public partial class PartFriendLink
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
