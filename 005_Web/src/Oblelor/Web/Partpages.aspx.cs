/*
 * Handles admin form posts that create, store, render and delete named parts, and answers with
 * plain text. Page_Load checks the admin login, reads the operation from "otype" and branches: add
 * stores a new part, save updates and renders the stored code, use returns the script path with
 * the stored code, getpg renders the posted code, setno renders the stored code, and delname
 * deletes. Rendered replies come from AppPartHtml as a head and a tail, each JSON-encoded and
 * joined between fixed marker strings. Any other operation writes "-1".
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Script.Serialization;
using System.Web.SessionState;
using System.Web.UI;
using Oblelor.AccessDataProviders;
using Oblelor.Business;
using Oblelor.Common;
using Oblelor.Common.Config;

namespace Oblelor.Web
{
    /// <summary>
    /// IRequiresSessionState gives this page read-write session access for the request.
    /// </summary>
    public class JPartPages : Page, IRequiresSessionState
    {
        protected DefaultProfile Profile
        {
            // Casts the context profile, so the configured profile type must be DefaultProfile or
            // this getter throws InvalidCastException.
            get { return (DefaultProfile)Context.Profile; }
        }

        protected HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The login check runs before any form value is read.
            if (!Users.IsAdminLogin())
            {
                ResponseHelper.WriteEnd("<script> alert('无权操作');</script>");
            }
            // Read straight from Request.Form, so a missing value is null, and a null switch value
            // goes to the default branch and writes "-1".
            string optType = Request.Form["otype"];
            string javascriptCode = RequestHelper.GetStringForm("currjs");
            string pid = RequestHelper.GetStringForm("pid");
            // The number is cast straight to PartType in the add branch, so it should equal a
            // PartType member's value.
            int partType = RequestHelper.GetIntForm("pptype");
            string output = string.Empty;
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string[] htmlcodes;
            PartInfo partInfo;
            PartPagesInfo pagesInfo;
            string htmlhead,
                   htmltail;

            switch (optType)
            {
                case "add":
                    partInfo = new PartInfo();
                    partInfo.PartType = (PartType)partType;
                    partInfo.PartName = pid;
                    partInfo.JCodes = javascriptCode;
                    DatabaseProvider.GetInstance().AddPartInfo(partInfo);
                    // "0" is the add reply, and "1" is the delname reply.
                    output = "0";
                    Response.Write(output);
                    break;
                case "save":
                    // Save stores the raw posted text as the part's code, then parses that same
                    // text as PartPagesInfo JSON to render it.
                    partInfo = DatabaseProvider.GetInstance().GetPartInfoByName(pid);
                    partInfo.JCodes = javascriptCode;
                    DatabaseProvider.GetInstance().UpdatePartInfo(partInfo);
                    pagesInfo = serializer.Deserialize<PartPagesInfo>(javascriptCode);
                    htmlhead = string.Empty;
                    htmltail = string.Empty;
                    // The head and tail come back through ref arguments, which is why both start
                    // as empty strings.
                    AppPartHtml.GetPartPagesHtml(pid, pagesInfo, ref htmlhead, ref htmltail);
                    htmlhead = Public.HtmlJsonEncode(htmlhead);
                    htmltail = Public.HtmlJsonEncode(htmltail);
                    // Five pieces are joined with no separators, so head "A" and tail "B" give
                    // "1&631f97b2=&A&de2c04bc=&B&13155fca=&".
                    htmlcodes = new string[5];
                    htmlcodes[0] = "1&631f97b2=&";
                    htmlcodes[1] = htmlhead;
                    htmlcodes[2] = "&de2c04bc=&";
                    htmlcodes[3] = htmltail;
                    htmlcodes[4] = "&13155fca=&";
                    output = string.Concat(htmlcodes);
                    Response.Write(output);
                    break;
                case "use":
                    partInfo = DatabaseProvider.GetInstance().GetPartInfoByName(pid);
                    string jsCodes = partInfo.JCodes;
                    // The site URL and the configured file path are joined with no separator
                    // between them.
                    string scriptPath = string.Format("{0}{1}", SiteHelper.SiteUrl,
                                                      SiteBaseConfigs.GetBaseConfig().FilePath);
                    htmlcodes = new string[5];
                    // The leading "2" marks a path-and-code reply, while "1" marks a rendered one.
                    // The stored code is written unencoded, unlike the head and tail.
                    htmlcodes[0] = "2&631f97b2=&";
                    htmlcodes[1] = scriptPath;
                    htmlcodes[2] = "&de2c04bc=&";
                    htmlcodes[3] = jsCodes;
                    htmlcodes[4] = "&13155fca=&";
                    output = string.Concat(htmlcodes);
                    Response.Write(output);
                    break;
                case "getpg":
                    // getpg renders the posted code without reading from or writing to the
                    // database.
                    pagesInfo = serializer.Deserialize<PartPagesInfo>(javascriptCode);
                    htmlhead = string.Empty;
                    htmltail = string.Empty;
                    AppPartHtml.GetPartPagesHtml(pid, pagesInfo, ref htmlhead, ref htmltail);
                    htmlhead = Public.HtmlJsonEncode(htmlhead);
                    htmltail = Public.HtmlJsonEncode(htmltail);
                    htmlcodes = new string[5];
                    htmlcodes[0] = "1&631f97b2=&";
                    htmlcodes[1] = htmlhead;
                    htmlcodes[2] = "&de2c04bc=&";
                    htmlcodes[3] = htmltail;
                    htmlcodes[4] = "&13155fca=&";
                    output = string.Concat(htmlcodes);
                    Response.Write(output);
                    break;
                case "setno":
                    partInfo = DatabaseProvider.GetInstance().GetPartInfoByName(pid);
                    // setno ignores the posted code and renders from the part's stored JCodes.
                    pagesInfo = serializer.Deserialize<PartPagesInfo>(partInfo.JCodes);
                    htmlhead = string.Empty;
                    htmltail = string.Empty;
                    AppPartHtml.GetPartPagesHtml(pid, pagesInfo, ref htmlhead, ref htmltail);
                    htmlhead = Public.HtmlJsonEncode(htmlhead);
                    htmltail = Public.HtmlJsonEncode(htmltail);
                    htmlcodes = new string[5];
                    htmlcodes[0] = "1&631f97b2=&";
                    htmlcodes[1] = htmlhead;
                    htmlcodes[2] = "&de2c04bc=&";
                    htmlcodes[3] = htmltail;
                    htmlcodes[4] = "&13155fca=&";
                    output = string.Concat(htmlcodes);
                    Response.Write(output);
                    break;
                case "delname":
                    // The reply is "1" whatever the delete did.
                    DatabaseProvider.GetInstance().DelPartInfoByName(pid);
                    output = "1";
                    Response.Write(output);
                    break;
                default:
                    Response.Write("-1");
                    break;
            }
        }
    }
}
