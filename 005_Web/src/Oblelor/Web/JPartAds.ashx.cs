/*
 * Handles admin-only AJAX posts that manage named page-part ad settings, picking the operation
 * from the "json" form field. Ad settings arrive as a JSON string in "part_ads" and are stored
 * unchanged as the part's JCodes. For save and preview, that string is also deserialized into
 * PartAdsInfo and rendered by AppPartHtml.GetPartAdsHtml into HTML and script, which are escaped
 * and hand-assembled into a JSON reply. Add and delete reply with plain "ok", and every branch
 * sets the reply that is written once at the end.
 */
using System;
using System.Web.SessionState;
using Oblelor.AccessDataProviders;
using Oblelor.Business;
using Oblelor.Common;
using System.Web.Script.Serialization;


namespace Oblelor.Web
{
    public class JPartAds : System.Web.UI.Page, IRequiresSessionState
    {
        protected System.Web.Profile.DefaultProfile Profile => (System.Web.Profile.DefaultProfile)this.Context.Profile;

        protected System.Web.HttpApplication ApplicationInstance => this.Context.ApplicationInstance;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Non-admins get a NoAllow error body. This is the only permission check before any
            // branch reads or writes part data.
            if (Users.IsAdminLogin() == false)
            {
                ResponseHelper.WriteEnd("{\"error\":\"NoAllow\"}");
            }

            string action = this.Request.Form["json"];
            string part_ads = RequestHelper.GetStringForm("part_ads");
            string partid = RequestHelper.GetStringForm("partid");
            int part_type = RequestHelper.GetIntForm("part_type");
            string reply = null;
            JavaScriptSerializer serializer = new JavaScriptSerializer();

            if (action == "addpartad")
            {
                PartInfo part = new PartInfo();
                // PartName comes from "partid", which every other branch uses as the lookup key
                // for this record.
                part.PartType = (PartType)part_type;
                part.PartName = partid;
                part.JCodes = part_ads;
                DatabaseProvider.GetInstance().AddPartInfo(part);
                reply = "ok";
            }
            else if (action == "savepartad")
            {
                // Save loads the existing record by name and overwrites only JCodes, so the part
                // type set at creation is kept.
                PartInfo part = DatabaseProvider.GetInstance().GetPartInfoByName(partid);
                part.JCodes = part_ads;
                DatabaseProvider.GetInstance().UpdatePartInfo(part);
                // The raw string is stored first, then parsed here, so the editor gets the freshly
                // rendered output in the same reply.
                PartAdsInfo ads_info = serializer.Deserialize<PartAdsInfo>(part_ads);
                string html = string.Empty;
                string script = string.Empty;
                Oblelor.Business.AppPartHtml.GetPartAdsHtml(partid, ads_info, ref html, ref script);
                // Escaping is needed because each value is placed between the quotes of a
                // hand-built JSON string.
                html = Public.HtmlJsonEncode(html);
                script = Public.HtmlJsonEncode(script);
                string[] replyParts = new string[5];
                replyParts[0] = "{\"html\":\"";
                replyParts[1] = html;
                replyParts[2] = "\",\"script\":\"";
                replyParts[3] = script;
                replyParts[4] = "\"}";
                reply = string.Concat(replyParts);
            }
            else if (action == "getpartad")
            {
                PartInfo part = DatabaseProvider.GetInstance().GetPartInfoByName(partid);
                string jcodes = part.JCodes;
                // JCodes is inserted unquoted, so a stored value {"a":1} comes back as
                // {"data":{"a":1}}.
                reply = "{\"data\":" + jcodes + "}";
            }
            else if (action == "previewpartad")
            {
                // Preview renders the posted settings without reading or writing the database.
                PartAdsInfo ads_info = serializer.Deserialize<PartAdsInfo>(part_ads);
                string html = string.Empty;
                string script = string.Empty;
                Oblelor.Business.AppPartHtml.GetPartAdsHtml(partid, ads_info, ref html, ref script);
                html = Public.HtmlJsonEncode(html);
                script = Public.HtmlJsonEncode(script);
                string[] replyParts = new string[5];
                replyParts[0] = "{\"html\":\"";
                replyParts[1] = html;
                replyParts[2] = "\",\"script\":\"";
                replyParts[3] = script;
                replyParts[4] = "\"}";
                reply = string.Concat(replyParts);
            }
            else if (action == "delpartad")
            {
                DatabaseProvider.GetInstance().DelPartInfoByName(partid);
                reply = "ok";
            }
            else
            {
                // Reached for a missing or unrecognised action.
                reply = "{\"error\":\"NoAction\"}";
            }
            this.Response.Write(reply);
        }

    }
}
