/*
 * Supplies the design-time HTML for PageLead by returning what the base ControlDesigner generates.
 */
using System.Web;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Web.UI;
using System.Web.UI.Design;
namespace Oblelor.Controls
{
	public class PageLeadDesigner : System.Web.UI.Design.ControlDesigner
	{
		public override string GetDesignTimeHtml()
		{
			return base.GetDesignTimeHtml();
		}
	}
}
