/*
 * Page code-behind whose only work is calling Users.CheckAdminLogin when the page loads.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Oblelor.Business;
using Oblelor.Controls;
namespace Oblelor.Web
{
    public partial class PartFriendLink : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, because there is no IsPostBack check.
            Users.CheckAdminLogin();
        }
    }
}
