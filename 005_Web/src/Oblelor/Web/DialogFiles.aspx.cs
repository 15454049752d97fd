/*
 * Admin page that runs the admin login check on every request and sets up the flash upload
 * control's file filter only on the first load. On each load it then fills the public path fields
 * from the site base config and copies the Exts and TypeId query values.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Oblelor.Controls;
using Oblelor.Business;
using Oblelor.Common;
using Oblelor.Common.Config;
using Oblelor.AccessDataProviders;

namespace Oblelor.Web
{
    /// <summary>
    /// DialogFiles 的摘要说明
    /// </summary>
    public class DialogFiles : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected FlashUpload fuUpload;
        protected HtmlForm form1;

        public string FilePath;
        public string SitePath;
        public string Exts;
        public string Type;

        protected void Page_Load(object sender, EventArgs e)
        {
            Oblelor.Business.Users.CheckAdminLogin();
            // The upload control's file types are set only on the first request, not on postbacks.
            if (!IsPostBack)
            {
                SetFlashUpload();
            }

            SiteBaseConfigInfo model = SiteBaseConfigs.GetBaseConfig();

            // Example: a config FilePath of "upload" gives "BasePathupload/".
            FilePath = "BasePath" + model.FilePath + "/";
            SitePath = "BasePath";
            Exts = RequestHelper.GetStringQueryString("Exts");
            Type = RequestHelper.GetStringQueryString("TypeId");
        }

        private void SetFlashUpload()
        {
            SiteBaseConfigInfo model = SiteBaseConfigs.GetBaseConfig();
            fuUpload.FileTypes = Public.ConvertExtToUpload(model.AllowFileExt);
            // The same converted extension list serves as both the filter and its description.
            fuUpload.FileTypeDescription = Public.ConvertExtToUpload(model.AllowFileExt);
        }
    }
}
