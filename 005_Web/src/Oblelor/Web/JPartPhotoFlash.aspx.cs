/*
 * Handles admin-only AJAX posts that create, save, preview, load and delete a stored part record
 * whose JSON settings describe a photo flash display, with records looked up by name. The posted
 * flag value picks one branch. The add and delete branches change the stored record, common saves
 * and then renders, show renders the posted JSON without saving, load renders the saved JSON, and
 * code returns the saved JSON with a file base path. Rendered HTML comes from
 * AppPartHtml.GetPartPhotoFlashHtml and is encoded by Public.HtmlJsonEncode. It is then spliced
 * into a JSON reply built by string concatenation, which the single Response.Write at the end
 * sends.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Web.Script.Serialization;
using System.Web.SessionState;
using Oblelor.AccessDataProviders;
using Oblelor.Business;
using Oblelor.Common;
using Oblelor.Common.Config;

namespace Oblelor.Web
{
    public partial class JPartPhotoFlash : System.Web.UI.Page, IRequiresSessionState
    {
        #region  动态装载模版
        protected void Page_Load(object sender, EventArgs e)
        {
            // The admin check runs before any form field is read; on failure the reply is the
            // plain text nologin rather than JSON.
            if (!Users.IsAdminLogin())
            {
                ResponseHelper.WriteEnd("nologin");
            }

            // The flag is read raw from Request.Form, so a missing flag is null, matches no branch
            // and ends in the error reply.
            string action = Request.Form["flag"];          //操作步骤
            string detailslJson = RequestHelper.GetStringForm("detailslJson");
            // PartMenuId is the record's name: add stores it as PartName, the other branches look
            // up or delete by it, and the renderer also receives it.
            string PartMenuId = RequestHelper.GetStringForm("PartMenuId");     //模版ID
            int partType = RequestHelper.GetIntForm("partType");

            string responseEnd = string.Empty;

            JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();
            PartInfo partInfo;
            PartPhotoFlashInfo partPhotoFlashInfo;

            string[] replyParts;

            string html, message;

            if (action == "add")
            {
                partInfo = new PartInfo();
                partInfo.PartType = (PartType)partType;
                partInfo.PartName = PartMenuId;
                // The JSON text is stored unparsed; the load and code branches read it back from
                // JCodes later.
                partInfo.JCodes = detailslJson;
                DatabaseProvider.GetInstance().AddPartInfo(partInfo);
                responseEnd = "{\"result\":\"ok\"}";
            }
            else if (action == "common")
            {
                #region  保存
                // The common branch updates an existing record found by name, so a record must
                // already exist, for example from an earlier add.
                partInfo = DatabaseProvider.GetInstance().GetPartInfoByName(PartMenuId);
                partInfo.JCodes = detailslJson;
                DatabaseProvider.GetInstance().UpdatePartInfo(partInfo);
                #endregion

                // The JSON rendered here is the same text just saved, so this preview matches what
                // load later produces.
                partPhotoFlashInfo = jsonSerializer.Deserialize<PartPhotoFlashInfo>(detailslJson);
                html = string.Empty;
                message = string.Empty;
                AppPartHtml.GetPartPhotoFlashHtml(PartMenuId, partPhotoFlashInfo, ref html);
                // The HTML is placed inside a quoted JSON string value below, so it must be
                // encoded first; message stays empty in every branch.
                html = Public.HtmlJsonEncode(html);

                // For encoded html X, the five pieces join into {"html":"X","message":""}.
                replyParts = new string[5];
                replyParts[0] = "{\"html\":\"";
                replyParts[1] = html;
                replyParts[2] = "\",\"message\":\"";
                replyParts[3] = message;
                replyParts[4] = "\"}";
                responseEnd = string.Concat(replyParts);
            }
            else if (action == "code")
            {
                partInfo = DatabaseProvider.GetInstance().GetPartInfoByName(PartMenuId);
                string codes = partInfo.JCodes;
                // The site URL and the configured FilePath are joined with no separator between
                // them.
                string path = string.Format("{0}{1}", SiteHelper.SiteUrl, SiteBaseConfigs.GetBaseConfig().FilePath);

                replyParts = new string[5];
                replyParts[0] = "{\"path\":\"";
                replyParts[1] = path;
                replyParts[2] = "\",\"data\":";
                // codes goes in unquoted, so the stored JSON text becomes the data value itself
                // rather than a string.
                replyParts[3] = codes;
                replyParts[4] = "}";
                responseEnd = string.Concat(replyParts);
            }
            else if (action == "show")
            {
                // The show branch renders the posted JSON without touching the database.
                partPhotoFlashInfo = jsonSerializer.Deserialize<PartPhotoFlashInfo>(detailslJson);
                html = string.Empty;
                message = string.Empty;
                AppPartHtml.GetPartPhotoFlashHtml(PartMenuId, partPhotoFlashInfo, ref html);
                html = Public.HtmlJsonEncode(html);

                replyParts = new string[5];
                replyParts[0] = "{\"html\":\"";
                replyParts[1] = html;
                replyParts[2] = "\",\"message\":\"";
                replyParts[3] = message;
                replyParts[4] = "\"}";
                responseEnd = string.Concat(replyParts);
            }
            else if (action == "load")
            {
                partInfo = DatabaseProvider.GetInstance().GetPartInfoByName(PartMenuId);
                // The load branch ignores the posted detailslJson and renders from the stored
                // JCodes.
                partPhotoFlashInfo = jsonSerializer.Deserialize<PartPhotoFlashInfo>(partInfo.JCodes);
                html = string.Empty;
                message = string.Empty;
                AppPartHtml.GetPartPhotoFlashHtml(PartMenuId, partPhotoFlashInfo, ref html);
                html = Public.HtmlJsonEncode(html);

                replyParts = new string[5];
                replyParts[0] = "{\"html\":\"";
                replyParts[1] = html;
                replyParts[2] = "\",\"message\":\"";
                replyParts[3] = message;
                replyParts[4] = "\"}";
                responseEnd = string.Concat(replyParts);
            }
            else if (action == "delete")
            {
                // Any return value of the delete call is ignored, so the reply is ok either way.
                DatabaseProvider.GetInstance().DelPartInfoByName(PartMenuId);
                responseEnd = "{\"result\":\"ok\"}";
            }
            else
            {
                responseEnd = "{\"result\":\"error\"}";
            }

            Response.Write(responseEnd);
        }
        #endregion
        #region profile properties

        /// <summary>
        /// Exposes the context profile typed as DefaultProfile.
        /// </summary>
        protected DefaultProfile Profile
        {
            get { return (DefaultProfile)Context.Profile; }
        }

        protected HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }

        #endregion
    }
}
