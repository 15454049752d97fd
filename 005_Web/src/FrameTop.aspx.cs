/*
 * Runs the administrator login check whenever this page loads; it has no other code.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Oblelor.Common;
using Oblelor.Controls;

public partial class FrameTop : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Oblelor.Business.Users.CheckAdminLogin();
    }
}
