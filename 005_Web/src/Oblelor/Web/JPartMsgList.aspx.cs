/*
 * Handles form posts that manage message-list page parts, choosing the work by the posted "action"
 * field: add, edit, js, view, get or del. Page_Load first runs the admin login check, then reads
 * the action, json, partname and type fields from the form. The edit, view and get branches
 * deserialize a PartMsgListInfo from JSON and pass it to AppPartHtml.GetPartMsgListHtml, which
 * fills func and id by reference. Those two strings are encoded and joined by hand into a JSON
 * reply. The add and del branches, and any unrecognised action, reply with plain text.
 */
using System;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Web.Script.Serialization;

using Oblelor.Common;
using Oblelor.AccessDataProviders;
using Oblelor.Business;
using Oblelor.Common.Config;

using ResponseHelper = Oblelor.Common.ResponseHelper;

namespace Oblelor.Web
{
    public partial class JPartMsgList : System.Web.UI.Page
    {
        /// <summary>
        /// Casts Context.Profile to DefaultProfile; if the profile is of another type the cast
        /// throws InvalidCastException.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }

        internal static bool CheckLogin()
        {
            return Users.IsAdminLogin();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!CheckLogin())
            {
                // WriteEnd is called when the admin check fails; the form is read only after this
                // call.
                ResponseHelper.WriteEnd("请先登录！");
            }

            string action = Request.Form["action"];
            string jsonText = Oblelor.Business.RequestHelper.GetStringForm("json");
            string partname = Oblelor.Business.RequestHelper.GetStringForm("partname");
            // The integer is cast to the PartType enum in the add branch without a range check.
            int partType = Oblelor.Business.RequestHelper.GetIntForm("type");
            string reply = string.Empty;

            JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
            PartInfo pInfo = null;
            PartMsgListInfo mListInfo = null;
            string func = string.Empty, id = string.Empty;

            if (action == "add")
            {
                pInfo = new PartInfo();
                // Add builds a new PartInfo from the form and stores the raw json text unchanged
                // as JCodes.
                pInfo.PartType = (PartType)partType;
                pInfo.PartName = partname;
                pInfo.JCodes = jsonText;
                DatabaseProvider.GetInstance().AddPartInfo(pInfo);

                reply = "添加成功！";
                Response.Write(reply);
            }
            else if (action == "edit")
            {
                // Edit loads the existing part by name and overwrites only its JCodes before
                // saving it.
                pInfo = DatabaseProvider.GetInstance().GetPartInfoByName(partname);
                pInfo.JCodes = jsonText;
                DatabaseProvider.GetInstance().UpdatePartInfo(pInfo);

                // The same json that was just saved is deserialized again to render the preview
                // returned to the caller.
                mListInfo = jsSerializer.Deserialize<PartMsgListInfo>(jsonText);
                func = string.Empty;
                id = string.Empty;
                Oblelor.Business.AppPartHtml.GetPartMsgListHtml(partname, mListInfo, ref func, ref id);
                func = Public.HtmlJsonEncode(func);
                id = Public.HtmlJsonEncode(id);

                // The string filled into func is sent under the "html" key and id under "func", in
                // that order.
                string[] replyParts = new string[5];
                replyParts[0] = "{\"html\":\"";
                replyParts[1] = func;
                replyParts[2] = "\",\"func\":\"";
                replyParts[3] = id;
                replyParts[4] = "\"}";
                reply = string.Concat(replyParts);
                Response.Write(reply);
            }
            else if (action == "js")
            {
                pInfo = DatabaseProvider.GetInstance().GetPartInfoByName(partname);
                string partcodes = pInfo.JCodes;
                // For example, a SiteUrl of "A/" and a FilePath of "b/" give
                // "A/b/JPartMsgList.js".
                string jSPath = string.Format("{0}{1}JPartMsgList.js", SiteHelper.SiteUrl, SiteBaseConfigs.GetBaseConfig().FilePath);

                string[] replyParts = new string[5];
                replyParts[0] = "{\"path\":\"";
                replyParts[1] = jSPath;
                replyParts[2] = "\",\"json\":";
                // The stored JCodes are inserted without quotes, so the reply is valid JSON only
                // if JCodes is itself JSON text.
                replyParts[3] = partcodes;
                replyParts[4] = "}";
                reply = string.Concat(replyParts);
                Response.Write(reply);
            }
            else if (action == "view")
            {
                // View renders from the posted json alone and does not read the database.
                mListInfo = jsSerializer.Deserialize<PartMsgListInfo>(jsonText);
                func = string.Empty;
                id = string.Empty;
                Oblelor.Business.AppPartHtml.GetPartMsgListHtml(partname, mListInfo, ref func, ref id);
                // Unlike edit, view applies HtmlJsonEncodeTextBox first and then HtmlJsonEncode to
                // the same text.
                func = Public.HtmlJsonEncodeTextBox(func);
                func = Public.HtmlJsonEncode(func);
                id = Public.HtmlJsonEncode(id);

                string[] replyParts = new string[5];
                replyParts[0] = "{\"html\":\"";
                replyParts[1] = func;
                replyParts[2] = "\",\"func\":\"";
                replyParts[3] = id;
                replyParts[4] = "\"}";
                reply = string.Concat(replyParts);
                Response.Write(reply);
            }
            else if (action == "get")
            {
                pInfo = DatabaseProvider.GetInstance().GetPartInfoByName(partname);
                // Get renders from the stored JCodes rather than from posted json.
                mListInfo = jsSerializer.Deserialize<PartMsgListInfo>(pInfo.JCodes);
                func = string.Empty;
                id = string.Empty;
                Oblelor.Business.AppPartHtml.GetPartMsgListHtml(partname, mListInfo, ref func, ref id);
                func = Public.HtmlJsonEncodeTextBox(func);
                func = Public.HtmlJsonEncode(func);
                id = Public.HtmlJsonEncode(id);

                // An object array is used so that string.Concat can take TextStyleID, which is not
                // a string, and write its string form.
                object[] replyParts = new object[7];
                replyParts[0] = "{\"html\":\"";
                replyParts[1] = func;
                replyParts[2] = "\",\"func\":\"";
                replyParts[3] = id;
                replyParts[4] = "\",\"textStyleId\":";
                // This value goes into the reply without quotes, so its string form appears as a
                // bare JSON value.
                replyParts[5] = mListInfo.TextStyleID;
                replyParts[6] = "}";
                reply = string.Concat(replyParts);
                Response.Write(reply);
            }
            else if (action == "del")
            {
                // Deletion is keyed only on partname, and the reply does not depend on whether any
                // row matched.
                DatabaseProvider.GetInstance().DelPartInfoByName(partname);

                reply = "删除成功！";
                Response.Write(reply);
            }
            else
            {
                Response.Write("操作结束！");
            }
        }
    }
}
