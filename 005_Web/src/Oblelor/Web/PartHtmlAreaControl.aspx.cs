/*
 * Serves form posts from an admin editor for custom HTML area parts that are stored as database
 * records keyed by name. The "act" field picks the operation: Create and Delete add or remove a
 * record and reply with a text message, GetCode returns the stored config, and Edit, Preview and
 * GetHtml render a config into HTML. Edit and Preview render the posted JSON, while GetHtml
 * renders the stored JSON. Each rendering call fills a "before" and an "after" HTML fragment, and
 * the page encodes both into a JSON reply it builds by hand.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Oblelor.Business;
using Oblelor.Common;
using Oblelor.AccessDataProviders;
using System.Web.Script.Serialization;

namespace Oblelor.Web
{
    /// <summary>
    /// Implementing IRequiresSessionState gives the page read-write session state for the request.
    /// </summary>
    public class JPartHtmlArea : System.Web.UI.Page, IRequiresSessionState
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            // Non-admins get a script that calls parent.loginAlert, so the page is expected to run
            // inside a frame whose parent defines that function.
            bool isAdminLogin = Oblelor.Business.Users.IsAdminLogin();
            if (!isAdminLogin)
            {
                string updateMe = "<script>parent.loginAlert()</script>";
                ResponseHelper.WriteEnd(updateMe);
            }

            // The comparisons below are case-sensitive and use the literal first, so a missing
            // "act" (null) falls through to the error branch rather than throwing.
            string act = Request.Form["act"];
            string partHtmlAreaInfoJson = RequestHelper.GetStringForm("PartHtmlAreaInfoJSON");
            string idPart = RequestHelper.GetStringForm("IdPart");
            // This integer is cast to the PartType enum with no range check.
            int partType = RequestHelper.GetIntForm("PartType");
            string ret = string.Empty;
            JavaScriptSerializer serializer = new JavaScriptSerializer();

            if ("Create".Equals(act))
            {
                PartInfo modelPart = new PartInfo();
                modelPart.PartType = (PartType)partType;
                // The part name is the posted IdPart, which is the key the other actions use to
                // look the record up.
                modelPart.PartName = idPart;
                modelPart.JCodes = partHtmlAreaInfoJson;

                DatabaseProvider.GetInstance().AddPartInfo(modelPart);

                ret = "产生自定义区内容成功!";
                Response.Write(ret);
            }
            else if ("Edit".Equals(act))
            {
                // Only JCodes is replaced on the existing record, so its other fields keep their
                // stored values.
                PartInfo modelPart = DatabaseProvider.GetInstance().GetPartInfoByName(idPart);
                modelPart.JCodes = partHtmlAreaInfoJson;
                DatabaseProvider.GetInstance().UpdatePartInfo(modelPart);

                // Rendering uses the posted JSON directly, not a re-read of the record just saved.
                PartHtmlAreaInfo cfg = serializer.Deserialize<PartHtmlAreaInfo>(partHtmlAreaInfoJson);
                string PreHtmlOut = string.Empty;
                string AfterHtmlOut = string.Empty;
                Oblelor.Business.AppPartHtml.GetPartHtmlAreaHtml(idPart, cfg, ref PreHtmlOut, ref AfterHtmlOut);
                // Encoding lets each fragment sit inside a quoted JSON string value in the reply
                // built below.
                PreHtmlOut = Public.HtmlJsonEncode(PreHtmlOut);
                AfterHtmlOut = Public.HtmlJsonEncode(AfterHtmlOut);

                // Joins the five pieces into {"PreHtml":"…","AfterHtml":"…"}, with the encoded
                // fragments in place of the ellipses.
                string[] Codes = new string[5];
                Codes[0] = "{\"PreHtml\":\"";
                Codes[1] = PreHtmlOut;
                Codes[2] = "\",\"AfterHtml\":\"";
                Codes[3] = AfterHtmlOut;
                Codes[4] = "\"}";
                ret = string.Concat(Codes);
                Response.Write(ret);
            }
            else if ("GetCode".Equals(act))
            {
                PartInfo modelPart = DatabaseProvider.GetInstance().GetPartInfoByName(idPart);
                string JCodes = modelPart.JCodes;
                // Site URL followed by the configured file path, written into the reply unencoded.
                string baseUrl = string.Format("{0}{1}", SiteHelper.SiteUrl, Oblelor.Common.Config.SiteBaseConfigs.GetBaseConfig().FilePath);

                string[] Codes = new string[5];
                Codes[0] = "{\"BaseUrl\":\"";
                Codes[1] = baseUrl;
                // JCodes goes in without quotes, so the stored text is emitted as a nested JSON
                // object, not as a string.
                Codes[2] = "\",\"PartHtmlAreaInfo\":";
                Codes[3] = JCodes;
                Codes[4] = "}";
                ret = string.Concat(Codes);
                Response.Write(ret);
            }
            else if ("Preview".Equals(act))
            {
                // Same rendering as Edit, but nothing is stored.
                PartHtmlAreaInfo cfg = serializer.Deserialize<PartHtmlAreaInfo>(partHtmlAreaInfoJson);
                string PreHtmlOut = string.Empty;
                string AfterHtmlOut = string.Empty;
                Oblelor.Business.AppPartHtml.GetPartHtmlAreaHtml(idPart, cfg, ref PreHtmlOut, ref AfterHtmlOut);
                PreHtmlOut = Public.HtmlJsonEncode(PreHtmlOut);
                AfterHtmlOut = Public.HtmlJsonEncode(AfterHtmlOut);

                string[] Codes = new string[5];
                Codes[0] = "{\"PreHtml\":\"";
                Codes[1] = PreHtmlOut;
                Codes[2] = "\",\"AfterHtml\":\"";
                Codes[3] = AfterHtmlOut;
                Codes[4] = "\"}";
                ret = string.Concat(Codes);
                Response.Write(ret);
            }
            else if ("GetHtml".Equals(act))
            {
                PartInfo modelPart = DatabaseProvider.GetInstance().GetPartInfoByName(idPart);
                // Renders from the stored JCodes, so the result reflects the last Create or Edit
                // for this name.
                PartHtmlAreaInfo cfg = serializer.Deserialize<PartHtmlAreaInfo>(modelPart.JCodes);
                string PreHtmlOut = string.Empty;
                string AfterHtmlOut = string.Empty;
                Oblelor.Business.AppPartHtml.GetPartHtmlAreaHtml(idPart, cfg, ref PreHtmlOut, ref AfterHtmlOut);
                PreHtmlOut = Public.HtmlJsonEncode(PreHtmlOut);
                AfterHtmlOut = Public.HtmlJsonEncode(AfterHtmlOut);

                string[] Codes = new string[5];
                Codes[0] = "{\"PreHtml\":\"";
                Codes[1] = PreHtmlOut;
                Codes[2] = "\",\"AfterHtml\":\"";
                Codes[3] = AfterHtmlOut;
                Codes[4] = "\"}";
                ret = string.Concat(Codes);
                Response.Write(ret);
            }
            else if ("Delete".Equals(act))
            {
                DatabaseProvider.GetInstance().DelPartInfoByName(idPart);

                ret = "删除自定义区块成功!";
                Response.Write(ret);
            }
            else
            {
                // Reached for any other or missing "act" value.
                Response.Write("Error: 您提交的数据有误。");
            }
        }

        protected DefaultProfile Profile
        {
            get
            {
                // Casts the context profile to the typed DefaultProfile.
                return (DefaultProfile)base.Context.Profile;
            }
        }

        protected HttpApplication ApplicationInstance
        {
            get
            {
                // Returns the HttpApplication that handles the current request.
                return base.Context.ApplicationInstance;
            }
        }
    }
}
