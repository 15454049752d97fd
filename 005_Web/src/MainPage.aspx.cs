/*
 * Page whose load handler runs the shared admin login check on every request.
 */
using System;
using Oblelor.Common.Config;

public class MainPage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Oblelor.Business.Users.CheckAdminLogin();
    }
}
