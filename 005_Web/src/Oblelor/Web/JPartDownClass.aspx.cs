/*
 * Handles admin-only form posts that manage stored part records and render their output. Page_Load
 * reads the Oper, json, PartName and PartType form values, then runs exactly one branch per
 * request. Add creates a record, saveConfig overwrites a record's stored JSON, get-code returns a
 * script tag plus that stored JSON, and delete removes a record by name. The saveConfig, preview
 * and preview-saved branches deserialize JSON into PartDownClassInfo and pass it to
 * AppPartHtml.GetPartDownClassHtml, which fills jsPath and cssPath by ref. Those two values are
 * encoded and wrapped between fixed prefix, separator and suffix text.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Oblelor.Business;
using Oblelor.Common;
using Oblelor.AccessDataProviders;
using Oblelor.Common.Config;
using System.Web.Script.Serialization;

namespace Oblelor.Web
{
    public class JPartDownClass : System.Web.UI.Page
    {
        /// <summary>
        /// Fixed response texts and markers written back to the caller.
        /// </summary>
        private const string NoPermissionMessage = "NO_PERMISSION_MESSAGE";
        private const string OperAdd = "OPER_ADD";
        private const string OperGetCode = "OPER_GET_CODE";
        private const string OperPreview = "OPER_PREVIEW";
        private const string OperPreviewSaved = "OPER_PREVIEW_SAVED";
        private const string OperDelete = "OPER_DELETE";
        private const string AddedMessage = "ADDED_MESSAGE";
        private const string DeletedMessage = "DELETED_MESSAGE";
        private const string UnknownOperMessage = "UNKNOWN_OPER_MESSAGE";
        private const string JsonPrefix = "JSON_PREFIX";
        private const string JsonSeparator = "JSON_SEPARATOR";
        private const string JsonSuffix = "JSON_SUFFIX";
        private const string ScriptTagFormat = "SCRIPT_TAG_FORMAT {0} {1}";
        private const string CodePrefix = "CODE_PREFIX";
        private const string CodeSeparator = "CODE_SEPARATOR";
        private const string CodeSuffix = "CODE_SUFFIX";

        protected void Page_Load(object sender, EventArgs e)
        {
            bool isAdmin = Users.IsAdminLogin();
            if (!isAdmin)
            {
                // Non-admin requests get the no-permission text through ResponseHelper.WriteEnd
                // before any form value is read or any branch runs.
                ResponseHelper.WriteEnd(NoPermissionMessage);
            }
            // Oper comes straight from Request.Form, so a missing field gives null, which matches
            // no branch and ends in the unknown-operation reply.
            string oper = Request.Form["Oper"];
            string _json = RequestHelper.GetStringForm("json");
            string PartName = RequestHelper.GetStringForm("PartName");
            // When adding, this number is cast directly to PartType, with no range check here.
            int PartTypeVal = RequestHelper.GetIntForm("PartType");
            // Output slots for GetPartDownClassHtml. Every rendering branch resets them to empty
            // before the call.
            string jsPath = "";
            string cssPath = "";
            JavaScriptSerializer jsSerializer = new JavaScriptSerializer();

            // The posted JSON is stored as given, without being deserialized, so it is not checked
            // here.
            if (oper == OperAdd)
            {
                PartInfo partInfo = new PartInfo();
                partInfo.PartType = (PartType)PartTypeVal;
                partInfo.PartName = PartName;
                partInfo.JCodes = _json;
                DatabaseProvider.GetInstance().AddPartInfo(partInfo);
                Response.Write(AddedMessage);
                return;
            }

            // The stored JCodes is overwritten before the same text is deserialized and rendered,
            // so the reply reflects what was just saved.
            if (oper == "saveConfig")
            {
                PartInfo partInfoReal = DatabaseProvider.GetInstance().GetPartInfoByName(PartName);
                partInfoReal.JCodes = _json;
                DatabaseProvider.GetInstance().UpdatePartInfo(partInfoReal);
                PartDownClassInfo partDownClassInfo = jsSerializer.Deserialize<PartDownClassInfo>(_json);
                jsPath = string.Empty;
                cssPath = string.Empty;
                AppPartHtml.GetPartDownClassHtml(PartName, partDownClassInfo, ref jsPath, ref cssPath);
                // Both values are encoded because the reply is built by string concatenation
                // rather than by the serializer.
                jsPath = Public.HtmlJsonEncode(jsPath);
                cssPath = Public.HtmlJsonEncode(cssPath);
                string[] js_name = new string[] { JsonPrefix, jsPath, JsonSeparator, cssPath, JsonSuffix };
                Response.Write(string.Concat(js_name));
                return;
            }
            else if (oper == OperGetCode)
            {
                PartInfo partInfoReal = DatabaseProvider.GetInstance().GetPartInfoByName(PartName);
                string codes = partInfoReal.JCodes;
                // The site URL fills {0} and the base config's FilePath fills {1}.
                string scriptTag = string.Format(ScriptTagFormat, SiteHelper.SiteUrl, SiteBaseConfigs.GetBaseConfig().FilePath);
                // Unlike the rendering branches, the stored JCodes is written into the reply
                // unencoded.
                string[] js_name = new string[] { CodePrefix, scriptTag, CodeSeparator, codes, CodeSuffix };
                Response.Write(string.Concat(js_name));
                return;
            }
            else if (oper == OperPreview)
            {
                // Renders from the posted JSON only, and nothing is written to the database.
                PartDownClassInfo partDownClassInfo = jsSerializer.Deserialize<PartDownClassInfo>(_json);
                jsPath = string.Empty;
                cssPath = string.Empty;
                AppPartHtml.GetPartDownClassHtml(PartName, partDownClassInfo, ref jsPath, ref cssPath);
                jsPath = Public.HtmlJsonEncode(jsPath);
                cssPath = Public.HtmlJsonEncode(cssPath);
                string[] js_name = new string[] { JsonPrefix, jsPath, JsonSeparator, cssPath, JsonSuffix };
                Response.Write(string.Concat(js_name));
                return;
            }
            else if (oper == OperPreviewSaved)
            {
                PartInfo partInfoReal = DatabaseProvider.GetInstance().GetPartInfoByName(PartName);
                // Ignores the posted json and renders the JSON already stored for PartName.
                PartDownClassInfo partDownClassInfo = jsSerializer.Deserialize<PartDownClassInfo>(partInfoReal.JCodes);
                jsPath = string.Empty;
                cssPath = string.Empty;
                AppPartHtml.GetPartDownClassHtml(PartName, partDownClassInfo, ref jsPath, ref cssPath);
                jsPath = Public.HtmlJsonEncode(jsPath);
                cssPath = Public.HtmlJsonEncode(cssPath);
                string[] js_name = new string[] { JsonPrefix, jsPath, JsonSeparator, cssPath, JsonSuffix };
                Response.Write(string.Concat(js_name));
                return;
            }

            // This branch is reached only when none of the earlier branches returned.
            if (oper == OperDelete)
            {
                DatabaseProvider.GetInstance().DelPartInfoByName(PartName);
                Response.Write(DeletedMessage);
            }
            else
            {
                Response.Write(UnknownOperMessage);
            }
        }
    }
}
