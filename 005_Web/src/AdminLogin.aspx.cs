/*
 * Code-behind for an ASP.NET page whose Page_Load handler is empty, adding no load-time work.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class AdminLogin : System.Web.UI.Page
{
	protected void Page_Load(object sender, EventArgs e)
	{

	}
}
