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
        /// <summary>
        /// Handles every action for saved part searches. Each action writes one JSON reply, and
        /// each saved condition is keyed by its name from "partnametitle".
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Non-administrators get {"Success":0} here, before any action is read.
            if (!Users.IsAdminLogin())
            {
                ResponseHelper.WriteEnd("{\"Success\":0}");
            }
            // An unknown or missing "action" falls through to the final branch, which replies
            // {"Success":0}.
            string form = Request.Form["action"];
            string strPartCondition = RequestHelper.GetStringForm("SearchAdv");
            string partName = RequestHelper.GetStringForm("partnametitle");
            int num9 = RequestHelper.GetIntForm("partype");
            string str5 = string.Empty;
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            if (form == "submit")
            {
                DataProvider provider3 = DatabaseProvider.GetInstance();
                PartInfo info3 = new PartInfo();
                info3.PartType = (PartType)num9;
                info3.PartName = partName;
                info3.JCodes = strPartCondition;
                // The reply is {"Success":1} once AddPartInfo returns. No result is checked.
                provider3.AddPartInfo(info3);
                str5 = "{\"Success\":1}";
                Response.Write(str5);
            }
            else if (form == "save")
            {
                DataProvider provider = DatabaseProvider.GetInstance();
                PartInfo part = (PartInfo)provider.GetPartInfoByName(partName);
                // The posted condition replaces the stored one. The reply is then built from that
                // posted text, the same way "search" builds it.
                part.JCodes = strPartCondition;
                provider.UpdatePartInfo(part);
                PartSearchInfo partSearchInfo = serializer.Deserialize<PartSearchInfo>(strPartCondition);
                string content = string.Empty;
                string str3 = string.Empty;
                AppPartHtml.GetPartSearchHtml(partName, partSearchInfo, ref content, ref str3);
                // Title and Period go inside quoted JSON strings below, so both are encoded first.
                content = Public.HtmlJsonEncode(content);
                str3 = Public.HtmlJsonEncode(str3);
                string[] strArray = new string[5];
                strArray[0] = "{\"Success\":1, \"Title\":\"";
                strArray[1] = content;
                strArray[2] = "\",\"Period\":\"";
                strArray[3] = str3;
                strArray[4] = "\"}";
                str5 = string.Concat(strArray);
                Response.Write(str5);
            }
            else if (form == "getcode")
            {
                DataProvider provider = DatabaseProvider.GetInstance();
                PartInfo part = (PartInfo)provider.GetPartInfoByName(partName);
                string jCodes = part.JCodes;
                // No separator is added between SiteUrl and FilePath, so one of them must supply
                // any slash.
                string url = string.Format("{0}{1}", SiteHelper.SiteUrl, SiteBaseConfigs.GetBaseConfig().FilePath);
                string[] strArray = new string[5];
                strArray[0] = "{\"Success\":1, \"Url\":\"";
                strArray[1] = url;
                // Condition is written without quotes, so the stored JCodes text becomes the JSON
                // value exactly as saved.
                strArray[2] = "\",\"Condition\":";
                strArray[3] = jCodes;
                strArray[4] = "}";
                str5 = string.Concat(strArray);
                Response.Write(str5);
            }
            else if (form == "search")
            {
                PartSearchInfo partSearchInfo = serializer.Deserialize<PartSearchInfo>(strPartCondition);
                string content = string.Empty;
                string str3 = string.Empty;
                AppPartHtml.GetPartSearchHtml(partName, partSearchInfo, ref content, ref str3);
                content = Public.HtmlJsonEncode(content);
                str3 = Public.HtmlJsonEncode(str3);
                string[] strArray = new string[5];
                strArray[0] = "{\"Success\":1, \"Title\":\"";
                strArray[1] = content;
                strArray[2] = "\",\"Period\":\"";
                strArray[3] = str3;
                strArray[4] = "\"}";
                str5 = string.Concat(strArray);
                Response.Write(str5);
            }
            else if (form == "report")
            {
                DataProvider provider = DatabaseProvider.GetInstance();
                PartInfo part = (PartInfo)provider.GetPartInfoByName(partName);
                // Unlike "search", this renders the stored condition, and the posted SearchAdv is
                // ignored.
                PartSearchInfo partSearchInfo = serializer.Deserialize<PartSearchInfo>(part.JCodes);
                string content = string.Empty;
                string str3 = string.Empty;
                AppPartHtml.GetPartSearchHtml(partName, partSearchInfo, ref content, ref str3);
                content = Public.HtmlJsonEncode(content);
                str3 = Public.HtmlJsonEncode(str3);
                string[] strArray = new string[5];
                strArray[0] = "{\"Success\":1, \"Title\":\"";
                strArray[1] = content;
                strArray[2] = "\",\"Period\":\"";
                strArray[3] = str3;
                strArray[4] = "\"}";
                str5 = string.Concat(strArray);
                Response.Write(str5);
            }
            else if (form == "delete")
            {
                DataProvider provider2 = DatabaseProvider.GetInstance();
                // The reply is {"Success":1} whether or not a condition with this name existed.
                provider2.DelPartInfoByName(partName);
                str5 = "{\"Success\":1}";
                Response.Write(str5);
            }
            else
            {
                Response.Write("{\"Success\":0}");
            }
        }
    }
}
