/*
 * After the admin login check, reads the PageID query string value and writes the HTML that
 * AppEditPage builds for that page straight into the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Oblelor.Business;

public partial class PageSetEdit : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();
        int pageid = RequestHelper.GetIntQueryString("PageID");

        Response.Write(AppEditPage.GetPageHtml(pageid));
    }
}
