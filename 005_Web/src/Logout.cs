/*
 * Ends the current user's session through Users.Logout, then sends the browser on to the site
 * index page.
 */
using System;
using System.Web.UI;
using Oblelor.Web;
using Oblelor.Common;
using Oblelor.Business;
using Oblelor.AccessDataProviders;
using System.Web.SessionState;


public partial class Logout : Page, IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Users.Logout();
        Response.Redirect(ConfigHelper.GetSiteUrls().Index());
    }
}
