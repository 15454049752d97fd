/*
 * Backs an admin page whose load handler runs only the admin login check on every request; no
 * other server-side logic is shown.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.Profile;
using Oblelor.Business;

public partial class PartSlidePhotos : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();
    }
}
