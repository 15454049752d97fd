/*
 * Admin upload page: every request first runs the admin login check, then, on the first request
 * only, sets the upload control's allowed file types from the site's configured extension list,
 * converted by Public.ConvertExtToUpload.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Oblelor.Business;
using Oblelor.Controls;
using Oblelor.Common;

public partial class FileUpload : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();

        if (!IsPostBack)
        {
            fuUpload.FileTypes = Public.ConvertExtToUpload(Oblelor.Common.Config.SiteBaseConfigs.GetBaseConfig().AllowFileExt);
        }
    }

}
