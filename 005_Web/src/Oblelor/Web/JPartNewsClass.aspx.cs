/*
 * Handles admin-only form posts that manage one stored part record for a news-class block,
 * branching on the posted Action field. Add stores a new record, save updates its JCodes and
 * renders them, Edit renders posted JCodes without storing, load renders stored JCodes, get
 * returns stored JCodes with a site link, and Del removes the record. Each render path
 * deserializes JSON into PartNewsClassInfo, lets AppPartHtml fill two strings by ref, encodes both
 * and writes them between fixed markers.
 */
using System;
using System.Web;
using Oblelor.AccessDataProviders;
using Oblelor.Common;
using Oblelor.Business;
using System.Web.Script.Serialization;

namespace Oblelor.Web
{
    /// <summary>
    /// 新闻分类接口
    /// </summary>
    public partial class JPartNewsClass : System.Web.UI.Page
    {
        /// <summary>
        /// 页面初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The login check runs before any form field is read; whether the request stops after
            // WriteEnd depends on that helper.
            if (!Users.IsAdminLogin())
            {
                ResponseHelper.WriteEnd("[not-logged-in]");
            }
            string action = this.Request.Form["Action"];
            // JCodes holds the block settings as JSON text, and PartUrl is the name used to find
            // the record.
            string JCodes = Oblelor.Business.RequestHelper.GetStringForm("JCodes");
            string PartUrl = Oblelor.Business.RequestHelper.GetStringForm("PartUrl");
            // PartType is cast to the enum on Add without a range check, so any integer is stored.
            int partType = Oblelor.Business.RequestHelper.GetIntForm("PartType");
            string returnString = string.Empty;
            JavaScriptSerializer jss = new JavaScriptSerializer();
            PartInfo partInfo;
            PartNewsClassInfo partNewsClassInfo;
            string partHtml = string.Empty;
            // Both strings start empty and are filled by GetPartNewsClassHtml through ref.
            string partCodes = string.Empty;

            if (action == "Add")
            {
                partInfo = new PartInfo();
                partInfo.PartType = (PartType)partType;
                partInfo.PartName = PartUrl;
                partInfo.JCodes = JCodes;
                DatabaseProvider.GetInstance().AddPartInfo(partInfo);
                this.Response.Write("");
            }
            else if (action == "[action-save]")
            {
                // The record is updated before rendering, so the returned HTML comes from the same
                // JSON that was just stored.
                partInfo = DatabaseProvider.GetInstance().GetPartInfoByName(PartUrl);
                partInfo.JCodes = JCodes;
                DatabaseProvider.GetInstance().UpdatePartInfo(partInfo);
                partNewsClassInfo = jss.Deserialize<PartNewsClassInfo>(JCodes);
                AppPartHtml.GetPartNewsClassHtml(PartUrl, partNewsClassInfo, ref partHtml, ref partCodes);
                // Both outputs are encoded before concatenation so they can sit between the
                // markers in the response.
                partHtml = Public.HtmlJsonEncode(partHtml);
                partCodes = Public.HtmlJsonEncode(partCodes);
                returnString = string.Concat("[html-begin]", partHtml, "[html-middle]", partCodes, "[html-end]");
                this.Response.Write(returnString);
            }
            else if (action == "[action-get]")
            {
                partInfo = DatabaseProvider.GetInstance().GetPartInfoByName(PartUrl);
                string storedCodes = partInfo.JCodes;
                // The link is the site URL with the configured file path appended, so "site/" and
                // "upload/" give "site/upload/".
                string partLink = string.Format("{0}{1}", SiteHelper.SiteUrl, Oblelor.Common.Config.SiteBaseConfigs.GetBaseConfig().FilePath);
                returnString = string.Concat("[get-begin]", partLink, "[get-middle]", storedCodes, "[get-end]");
                this.Response.Write(returnString);
            }
            else if (action == "Edit")
            {
                // Edit renders only the posted JSON and writes nothing to the database.
                partNewsClassInfo = jss.Deserialize<PartNewsClassInfo>(JCodes);
                AppPartHtml.GetPartNewsClassHtml(PartUrl, partNewsClassInfo, ref partHtml, ref partCodes);
                partHtml = Public.HtmlJsonEncode(partHtml);
                partCodes = Public.HtmlJsonEncode(partCodes);
                returnString = string.Concat("[html-begin]", partHtml, "[html-middle]", partCodes, "[html-end]");
                this.Response.Write(returnString);
            }
            else if (action == "[action-load]")
            {
                partInfo = DatabaseProvider.GetInstance().GetPartInfoByName(PartUrl);
                // Load renders from the stored JCodes, not the posted field.
                partNewsClassInfo = jss.Deserialize<PartNewsClassInfo>(partInfo.JCodes);
                AppPartHtml.GetPartNewsClassHtml(PartUrl, partNewsClassInfo, ref partHtml, ref partCodes);
                partHtml = Public.HtmlJsonEncode(partHtml);
                partCodes = Public.HtmlJsonEncode(partCodes);
                returnString = string.Concat("[html-begin]", partHtml, "[html-middle]", partCodes, "[html-end]");
                this.Response.Write(returnString);
            }
            else if (action == "Del")
            {
                // The record is deleted by name, and the same response text is written whatever
                // the outcome.
                DatabaseProvider.GetInstance().DelPartInfoByName(PartUrl);
                returnString = "[del-result]";
                this.Response.Write(returnString);
            }
            else
            {
                // Any other or missing Action value ends here.
                this.Response.Write("[unknown-action]");
            }
        }
    }
}
