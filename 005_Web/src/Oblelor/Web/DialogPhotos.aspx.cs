/*
 * Serves an admin photo dialog page. Each load calls the admin login check, then fills the public
 * path and query fields. On the first, non-postback request only, it also sets the upload
 * control's allowed photo types from the base configuration. The public fields stay empty until
 * Page_Load runs.
 */
namespace Oblelor.Web
{
    using System;
    using System.Web;
    using System.Web.SessionState;
    using Oblelor.Business;
    using Oblelor.Common.Config;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using Oblelor.Common;

    public class DialogPhotos : System.Web.UI.Page,IRequiresSessionState 
    {
        protected HtmlHead Head1;
        protected Oblelor.Controls.FlashUpload fuUpload;
        protected HtmlForm form1;
        /// <summary>
        /// Filled in Page_Load as the site path, the configured big-photo folder and a trailing
        /// slash; SmallPath follows the same pattern.
        /// </summary>
        public string BigPath = "";
        public string SmallPath = "";
        public string Exts = "";
        public string Type = "";
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return ((global::System.Web.Profile.DefaultProfile)(((global::System.Web.HttpContext)(this.Context)).Profile)); }
        }
        
        protected new HttpApplication ApplicationInstance
        {
            get { return ((global::System.Web.HttpApplication)(((global::System.Web.HttpContext)(this.Context)).ApplicationInstance)); }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Users.CheckAdminLogin();

            if (!IsPostBack)
            {
                SetExts();
            }

            SiteBaseConfigInfo baseConfig = SiteBaseConfigs.GetBaseConfig();
            BigPath = SiteHelper.SitePath + baseConfig.BigPhotoPath + "/";
            SmallPath = SiteHelper.SitePath + baseConfig.SmallPhotoPath + "/";
            // Exts and Type are read again on every request, including postbacks, unlike the
            // upload settings.
            Exts = RequestHelper.GetStringQueryString("Exts");
            Type = RequestHelper.GetStringQueryString("Type");
        }


        private void SetExts()
        {
            SiteBaseConfigInfo baseConfig = SiteBaseConfigs.GetBaseConfig();
            // One converted extension list serves as both the accepted types and their
            // description.
            fuUpload.FileTypes = Public.ConvertExtToUpload(baseConfig.AllowPhotoExt);
            fuUpload.FileTypeDescription = Public.ConvertExtToUpload(baseConfig.AllowPhotoExt);
        }
    }
}
