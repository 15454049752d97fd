using System;
using Oblelor.AccessDataProviders;
using Oblelor.Common;

namespace Oblelor.Web
{
    public class Index : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            PageInfo pageinfo;
            string pagehtml;

            pageinfo = DatabaseProvider.GetInstance().GetPageInfoByDefault();
            pagehtml = Oblelor.Business.ConfigHelper.GetSiteUrls().ShowPages(pageinfo.PageID);

            // Link pages send the visitor to their stored PageUrl; every other type goes to
            // the generated show-page address.
            if (pageinfo.PageType == PageType.LinkPage)
            {
                pagehtml = pageinfo.PageUrl;
            }

            Response.Redirect(pagehtml);
        }
    }
}
