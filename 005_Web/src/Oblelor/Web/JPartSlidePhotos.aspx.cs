/*
 * Handles admin form posts that add, update, load, preview, render and delete a slide-photos part,
 * and writes a text reply for each. The posted action field picks a branch. Parts are stored and
 * found by the partid form value through the DatabaseProvider instance, and each part's JSON
 * settings are kept in JCodes. The update, preview and render branches turn that JSON into a
 * PartSlidePhotosInfo, have AppPartHtml build HTML into a ref string, encode it and place it
 * between fixed text pieces.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Oblelor.Common;
using Oblelor.Common.Config;
using System.Web.Script.Serialization;
using Oblelor.AccessDataProviders;
using Oblelor.Business;
namespace Oblelor.Web
{
    public partial class JPartSlidePhotos : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string jsonText;
            // The admin check runs before any form value is read.
            if (!Users.IsAdminLogin())
            {
                ResponseHelper.WriteEnd("[login-required]");
            }
            // The action is read straight from Request.Form, while the other fields go through
            // RequestHelper; each action is matched by exact string comparison.
            string action = Request.Form["[action]"];
            jsonText = RequestHelper.GetStringForm("json");
            string partId = RequestHelper.GetStringForm("partid");
            int type = RequestHelper.GetIntForm("type");
            string result = string.Empty;
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            PartInfo model;
            PartSlidePhotosInfo photosModel;
            string strHtml;
            string strNewValue;
            string[] arrStrs;

            if (action == "[action-add]")
            {
                model = new PartInfo();
                // The integer type is cast directly to PartType, and partid becomes the part name
                // that the later branches use as the lookup key.
                model.PartType = (PartType)type;
                model.PartName = partId;
                // The posted JSON is stored as it is; this branch never deserializes it.
                model.JCodes = jsonText;
                DatabaseProvider.GetInstance().AddPartInfo(model);
                result = "[add-result]";
                Response.Write(result);
            }
            else if (action == "[action-update]")
            {
                model = DatabaseProvider.GetInstance().GetPartInfoByName(partId);
                model.JCodes = jsonText;
                // The record is saved with the new JSON before that JSON is deserialized, so the
                // save has already happened if the rendering below throws.
                DatabaseProvider.GetInstance().UpdatePartInfo(model);
                photosModel = serializer.Deserialize<PartSlidePhotosInfo>(jsonText);
                strHtml = string.Empty;
                strNewValue = string.Empty;
                // GetPartSlidePhotosHtml writes its result into strHtml through the ref parameter,
                // which starts as the empty string set above.
                AppPartHtml.GetPartSlidePhotosHtml(partId, photosModel, ref strHtml);
                // The HTML is encoded before it is placed inside the reply text built below.
                strHtml = Public.HtmlJsonEncode(strHtml);
                arrStrs = new string[5];
                arrStrs[0] = "[update-part-1]";
                arrStrs[1] = strHtml;
                arrStrs[2] = "[update-part-2]";
                arrStrs[3] = strNewValue;
                arrStrs[4] = "[update-part-3]";
                // Concat joins the five pieces in index order: fixed text, encoded HTML, fixed
                // text, strNewValue, fixed text.
                result = string.Concat(arrStrs);
                Response.Write(result);
            }
            else if (action == "[action-load]")
            {
                model = DatabaseProvider.GetInstance().GetPartInfoByName(partId);
                string jCodes = model.JCodes;
                // The site URL and the configured file path are combined through one format
                // string.
                string fileInfo = string.Format("[load-format {0} {1}]", SiteHelper.SiteUrl,
                    SiteBaseConfigs.GetBaseConfig().FilePath);
                arrStrs = new string[5];
                arrStrs[0] = "[load-part-1]";
                arrStrs[1] = fileInfo;
                arrStrs[2] = "[load-part-2]";
                // Unlike the HTML in the other branches, the stored JSON is sent without being
                // re-encoded.
                arrStrs[3] = jCodes;
                arrStrs[4] = "[load-part-3]";
                result = string.Concat(arrStrs);
                Response.Write(result);
            }
            else if (action == "[action-preview]")
            {
                // Preview renders from the posted JSON and neither reads nor writes the database.
                photosModel = serializer.Deserialize<PartSlidePhotosInfo>(jsonText);
                strHtml = string.Empty;
                strNewValue = string.Empty;
                AppPartHtml.GetPartSlidePhotosHtml(partId, photosModel, ref strHtml);
                strHtml = Public.HtmlJsonEncode(strHtml);
                arrStrs = new string[5];
                arrStrs[0] = "[preview-part-1]";
                arrStrs[1] = strHtml;
                arrStrs[2] = "[preview-part-2]";
                arrStrs[3] = strNewValue;
                arrStrs[4] = "[preview-part-3]";
                result = string.Concat(arrStrs);
                Response.Write(result);
            }
            else if (action == "[action-render]")
            {
                model = DatabaseProvider.GetInstance().GetPartInfoByName(partId);
                // Render uses the stored JCodes instead of posted JSON, so it shows the last saved
                // settings.
                photosModel = serializer.Deserialize<PartSlidePhotosInfo>(model.JCodes);
                strHtml = string.Empty;
                strNewValue = string.Empty;
                AppPartHtml.GetPartSlidePhotosHtml(partId, photosModel, ref strHtml);
                strHtml = Public.HtmlJsonEncode(strHtml);
                arrStrs = new string[5];
                arrStrs[0] = "[render-part-1]";
                arrStrs[1] = strHtml;
                arrStrs[2] = "[render-part-2]";
                arrStrs[3] = strNewValue;
                arrStrs[4] = "[render-part-3]";
                result = string.Concat(arrStrs);
                Response.Write(result);
            }
            else if (action == "[action-delete]")
            {
                // Deletion goes by part name alone; the posted JSON and type are not used.
                DatabaseProvider.GetInstance().DelPartInfoByName(partId);
                result = "[delete-result]";
                Response.Write(result);
            }
            else
            {
                // Any action that matches none of the branches gets this fixed reply.
                Response.Write("[unknown-action]");
            }
        }
    }
}
