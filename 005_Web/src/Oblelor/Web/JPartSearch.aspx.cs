/*
 * Serves admin-only AJAX requests that create, update, fetch, render or delete a stored part
 * record chosen by name, depending on the posted "action" field, and answers each with a JSON
 * string built by hand. The part's search condition travels as JSON text: "submit" and "save"
 * store it, and "getcode" echoes it back raw. "search", "save" and "report" deserialize it into
 * PartSearchInfo and pass it to AppPartHtml.GetPartSearchHtml, whose content and style outputs
 * come back as Title and Period.
 */
using System;
using Oblelor.Common;
using Oblelor.Common.Config;
using Oblelor.Business;
using Oblelor.AccessDataProviders;
using System.Web.Script.Serialization;

namespace Oblelor.Web
{
    public partial class JPartSearch : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Callers who are not admins get Success 0 through ResponseHelper.WriteEnd before any
            // form field is read.
            if (!Users.IsAdminLogin())
            {
                ResponseHelper.WriteEnd("{\"Success\":0}");
            }
            string action = Request.Form["action"];
            string strPartCondition = RequestHelper.GetStringForm("SearchAdv");
            string partName = RequestHelper.GetStringForm("partnametitle");
            // This integer is cast straight to PartType when a part is submitted, and a C# enum
            // cast accepts values the enum does not define.
            int partType = RequestHelper.GetIntForm("partype");
            string reply = string.Empty;
            // One serializer is shared by every branch that turns condition JSON into
            // PartSearchInfo.
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            if (action == "submit")
            {
                DataProvider provider = DatabaseProvider.GetInstance();
                PartInfo part = new PartInfo();
                part.PartType = (PartType)partType;
                part.PartName = partName;
                part.JCodes = strPartCondition;
                provider.AddPartInfo(part);
                reply = "{\"Success\":1}";
                Response.Write(reply);
            }
            else if (action == "save")
            {
                DataProvider provider = DatabaseProvider.GetInstance();
                // The existing record is looked up by name so that only its JCodes changes. The
                // rendering below then uses the posted condition string, not a fresh read from the
                // database.
                PartInfo part = provider.GetPartInfoByName(partName);
                part.JCodes = strPartCondition;
                provider.UpdatePartInfo(part);
                PartSearchInfo partSearchInfo = serializer.Deserialize<PartSearchInfo>(strPartCondition);
                string content = string.Empty;
                string style = string.Empty;
                AppPartHtml.GetPartSearchHtml(partName, partSearchInfo, ref content, ref style);
                // The reply is built by concatenation rather than by the serializer, so the HTML
                // must be encoded here before it sits inside the quoted Title and Period values.
                content = Public.HtmlJsonEncode(content);
                style = Public.HtmlJsonEncode(style);
                string[] replyParts = new string[5];
                replyParts[0] = "{\"Success\":1, \"Title\":\"";
                replyParts[1] = content;
                replyParts[2] = "\",\"Period\":\"";
                replyParts[3] = style;
                replyParts[4] = "\"}";
                reply = string.Concat(replyParts);
                Response.Write(reply);
            }
            else if (action == "getcode")
            {
                DataProvider provider = DatabaseProvider.GetInstance();
                PartInfo part = provider.GetPartInfoByName(partName);
                string jCodes = part.JCodes;
                // The base URL is the site URL with the configured FilePath appended directly,
                // with no separator added between them.
                string url = string.Format("{0}{1}", SiteHelper.SiteUrl, SiteBaseConfigs.GetBaseConfig().FilePath);
                string[] replyParts = new string[5];
                replyParts[0] = "{\"Success\":1, \"Url\":\"";
                replyParts[1] = url;
                // Condition has no surrounding quotes, so the stored JCodes text becomes a nested
                // JSON value. A stored {"a":1} yields "Condition":{"a":1}.
                replyParts[2] = "\",\"Condition\":";
                replyParts[3] = jCodes;
                replyParts[4] = "}";
                reply = string.Concat(replyParts);
                Response.Write(reply);
            }
            else if (action == "search")
            {
                // Builds a preview from the posted condition alone and reads nothing from the
                // database.
                PartSearchInfo partSearchInfo = serializer.Deserialize<PartSearchInfo>(strPartCondition);
                string content = string.Empty;
                string style = string.Empty;
                AppPartHtml.GetPartSearchHtml(partName, partSearchInfo, ref content, ref style);
                content = Public.HtmlJsonEncode(content);
                style = Public.HtmlJsonEncode(style);
                string[] replyParts = new string[5];
                replyParts[0] = "{\"Success\":1, \"Title\":\"";
                replyParts[1] = content;
                replyParts[2] = "\",\"Period\":\"";
                replyParts[3] = style;
                replyParts[4] = "\"}";
                reply = string.Concat(replyParts);
                Response.Write(reply);
            }
            else if (action == "report")
            {
                DataProvider provider = DatabaseProvider.GetInstance();
                PartInfo part = provider.GetPartInfoByName(partName);
                // Unlike "search", the report is rendered from the condition already saved for
                // this part name, not from the posted SearchAdv field.
                PartSearchInfo partSearchInfo = serializer.Deserialize<PartSearchInfo>(part.JCodes);
                string content = string.Empty;
                string style = string.Empty;
                AppPartHtml.GetPartSearchHtml(partName, partSearchInfo, ref content, ref style);
                content = Public.HtmlJsonEncode(content);
                style = Public.HtmlJsonEncode(style);
                string[] replyParts = new string[5];
                replyParts[0] = "{\"Success\":1, \"Title\":\"";
                replyParts[1] = content;
                replyParts[2] = "\",\"Period\":\"";
                replyParts[3] = style;
                replyParts[4] = "\"}";
                reply = string.Concat(replyParts);
                Response.Write(reply);
            }
            else if (action == "delete")
            {
                DataProvider provider = DatabaseProvider.GetInstance();
                // The Success 1 reply does not depend on anything this call returns.
                provider.DelPartInfoByName(partName);
                reply = "{\"Success\":1}";
                Response.Write(reply);
            }
            else
            {
                // A missing or unrecognised action gets Success 0.
                Response.Write("{\"Success\":0}");
            }
        }
    }
}
