/*
 * Serves an admin page whose load handler runs only the admin login check and does nothing else on
 * any request.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Oblelor.Business;

public partial class PartPhotoFlash : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();
    }
}
