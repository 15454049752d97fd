/*
 * Admin page whose only load-time work is the administrator login check done by
 * Users.CheckAdminLogin.
 */
using System;
using System.Web;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using Oblelor.Common;
using Oblelor.Business;

public class PartPreview : System.Web.UI.Page,IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();
    }
}
