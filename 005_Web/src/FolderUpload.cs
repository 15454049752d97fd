/*
 * Serves an admin-only folder upload page: every load first runs the admin login check, then the
 * first non-postback load limits the flash upload control to the site's configured photo
 * extensions. Typed accessors expose the request's profile and application instance.
 */
using System;
using Oblelor.Business;
using Oblelor.Common.Config;
using System.Web;
using Oblelor.Controls;

public class FolderUpload : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected FlashUpload fuUpload;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();

        if (!IsPostBack)
        {
            SiteBaseConfigInfo siteBase = SiteBaseConfigs.GetBaseConfig();
            // The configured photo extension list is converted before being assigned as the
            // control's file types.
            fuUpload.FileTypes = Oblelor.Common.Public.ConvertExtToUpload(siteBase.AllowPhotoExt);
        }
    }

    protected System.Web.Profile.DefaultProfile Profile
    {
        // The direct cast throws InvalidCastException if the context's profile is not a
        // DefaultProfile.
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
}
