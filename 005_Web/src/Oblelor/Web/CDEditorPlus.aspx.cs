/*
 * Serves an admin-only page that answers form posts by action: "refresh" lists every page as HTML
 * list items carrying its id and a link URL, "part" lists every part, and any other value gets an
 * empty root element. Each list is encoded with Public.HtmlJsonEncode and wrapped in a root
 * element whose Div attribute names the target list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Oblelor.AccessDataProviders;
using Oblelor.Common;
using Oblelor.Business;

namespace Oblelor.Web
{
    public class JEditorPlus : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Users.IsAdminLogin())
            {
                ResponseHelper.WriteEnd("Access denied");
            }
            // The action is read only from the posted form, so a query string value is ignored; a
            // missing field is null and falls through to the empty reply.
            string action = Request.Form["action"];

            if (action == "refresh")
            {
                List<PageInfo> pageInfos = DatabaseProvider.GetInstance().GetPageInfos();
                StringBuilder sb = new StringBuilder();
                foreach (PageInfo pageInfo in pageInfos)
                {
                    string url;
                    // Only Public pages link to their stored PageUrl; every other type gets a
                    // configured site URL built from its PageID.
                    if (pageInfo.PageType != PageType.Public)
                    {
                        url = ConfigHelper.GetSiteUrls().ShowPages(pageInfo.PageID);
                        // The URL must contain a slash: everything from the first one on is kept
                        // and prefixed with ~, so "/a/b" becomes "~/a/b".
                        int x = url.IndexOf("/");
                        url = string.Concat("~", url.Substring(x));
                    }
                    else
                    {
                        url = pageInfo.PageUrl;
                    }
                    sb.AppendFormat("<li data-id=\"{2}\"><span data-url=\"{1}\"><b>{0}</b></span></li>", pageInfo.PageName, url, pageInfo.PageID);
                }

                Response.Write(string.Concat("<root Div=\"PageList\" AppendHtml=\"true\">", Public.HtmlJsonEncode(sb.ToString()), "</root>"));
            }
            else if (action == "part")
            {
                List<PartInfo> partInfos = DatabaseProvider.GetInstance().GetPartInfos();
                StringBuilder sb = new StringBuilder();
                foreach (PartInfo partInfo in partInfos)
                {
                    sb.AppendFormat("<li><span data-value=\"{0}\"><b>{1}</b></span></li>", partInfo.PartName, partInfo.PartID);
                }

                Response.Write(string.Concat("<root Div=\"PartList\" AppendHtml=\"true\">", Public.HtmlJsonEncode(sb.ToString()), "</root>"));
            }
            else
            {
                Response.Write("<root></root>");
            }
        }
    }
}
