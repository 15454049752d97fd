/*
 * Handles admin AJAX posts that manage a message-post part, choosing a branch by the form's Action
 * field. Parts are stored by name, with their settings kept as a JSON string in JCodes. AddInfo,
 * SaveInfo and DelInfo change the stored record, while GetInfo, PreviewInfo and LoadInfo only read
 * the record or the posted JSON. Save, Preview and Load deserialize that JSON into
 * PartMsgPostInfo, let AppPartHtml fill a height and a URL, and reply with a call to a client
 * function named after the action. The other branches reply with plain text.
 */
using System;
using System.Web.UI;

namespace Oblelor.Web
{

    /// <summary>
    /// IRequiresSessionState gives the page read-write session access during the request.
    /// </summary>
    public class JPartMsgPost : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; } }
        protected System.Web.HttpApplication ApplicationInstance { get { return this.Context.ApplicationInstance; } }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Non-admin callers get a text reply asking them to log in as administrator first.
            bool bln_Admin = Oblelor.Business.Users.IsAdminLogin();
            if (!bln_Admin)
            {
                Oblelor.Common.ResponseHelper.WriteEnd("请先登录管理员帐号");
            }

            // Action is read raw from the form and compared case-sensitively below, so a missing
            // or differently cased value reaches the final else branch.
            string action = this.Request.Form["Action"];
            string JCodes = Oblelor.Business.RequestHelper.GetStringForm("JCodes");
            string PartName = Oblelor.Business.RequestHelper.GetStringForm("PartName");
            // This integer is cast straight to the PartType enum when a part is added.
            int partType = Oblelor.Business.RequestHelper.GetIntForm("PartType");
            string code = string.Empty;
            // One serializer instance is shared by every branch that parses JCodes.
            System.Web.Script.Serialization.JavaScriptSerializer jsSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();

            if (action == "AddInfo")
            {
                Oblelor.Common.PartInfo partInfo = new Oblelor.Common.PartInfo();
                partInfo.PartType = (Oblelor.Common.PartType)partType;
                partInfo.PartName = PartName;
                partInfo.JCodes = JCodes;
                Oblelor.AccessDataProviders.DatabaseProvider.GetInstance().AddPartInfo(partInfo);

                code = "部件添加成功";
                this.Response.Write(code);
            }
            else if (action == "SaveInfo")
            {
                // Only JCodes is replaced on the record found by name; its name and type stay as
                // stored.
                Oblelor.Common.PartInfo partInfo = Oblelor.AccessDataProviders.DatabaseProvider.GetInstance().GetPartInfoByName(PartName);
                partInfo.JCodes = JCodes;
                Oblelor.AccessDataProviders.DatabaseProvider.GetInstance().UpdatePartInfo(partInfo);

                // Parses the posted JSON rather than re-reading the record, which now holds the
                // same text.
                Oblelor.Common.PartMsgPostInfo postInfo = jsSerializer.Deserialize<Oblelor.Common.PartMsgPostInfo>(JCodes);
                string ShowFlashHeight = string.Empty;
                string ShowFlashUrl = string.Empty;

                // Both ref strings start empty and are filled by the HTML builder.
                Oblelor.Business.AppPartHtml.GetPartMsgPostHtml(PartName, postInfo, ref ShowFlashHeight, ref ShowFlashUrl);

                // Encoding lets each value sit inside the double-quoted JavaScript string literals
                // assembled below.
                ShowFlashHeight = Oblelor.Common.Public.HtmlJsonEncode(ShowFlashHeight);
                ShowFlashUrl = Oblelor.Common.Public.HtmlJsonEncode(ShowFlashUrl);

                // The five pieces join to savePartMsgPost("height", "url"); where height and url
                // are the encoded values.
                string[] jsPartMsgPost = new string[5];

                jsPartMsgPost[0] = "savePartMsgPost(\"";
                jsPartMsgPost[1] = ShowFlashHeight;
                jsPartMsgPost[2] = "\", \"";
                jsPartMsgPost[3] = ShowFlashUrl;
                jsPartMsgPost[4] = "\");";

                code = string.Concat(jsPartMsgPost);

                this.Response.Write(code);
            }
            else if (action == "GetInfo")
            {
                Oblelor.Common.PartInfo partInfo = Oblelor.AccessDataProviders.DatabaseProvider.GetInstance().GetPartInfoByName(PartName);
                string partCodes = partInfo.JCodes;
                // The site URL is joined directly to the configured file path, so a site value S
                // and a path F give SF.
                string filePath = string.Format("{0}{1}", Oblelor.Common.SiteHelper.SiteUrl, Oblelor.Common.Config.SiteBaseConfigs.GetBaseConfig().FilePath);

                string[] jsPartMsgPost = new string[5];

                jsPartMsgPost[0] = "getPartMsgPost(\"";
                jsPartMsgPost[1] = filePath;
                jsPartMsgPost[2] = "\", ";
                // The stored JSON is inserted without quotes or encoding, so the client receives
                // it as an object literal argument.
                jsPartMsgPost[3] = partCodes;
                jsPartMsgPost[4] = ");";

                code = string.Concat(jsPartMsgPost);

                this.Response.Write(code);
            }
            else if (action == "PreviewInfo")
            {
                // Preview builds output from the posted JSON without saving anything.
                Oblelor.Common.PartMsgPostInfo postInfo = jsSerializer.Deserialize<Oblelor.Common.PartMsgPostInfo>(JCodes);
                string ShowFlashHeight = string.Empty;
                string ShowFlashUrl = string.Empty;

                Oblelor.Business.AppPartHtml.GetPartMsgPostHtml(PartName, postInfo, ref ShowFlashHeight, ref ShowFlashUrl);

                ShowFlashHeight = Oblelor.Common.Public.HtmlJsonEncode(ShowFlashHeight);
                ShowFlashUrl = Oblelor.Common.Public.HtmlJsonEncode(ShowFlashUrl);

                string[] jsPartMsgPost = new string[5];

                jsPartMsgPost[0] = "previewPartMsgPost(\"";
                jsPartMsgPost[1] = ShowFlashHeight;
                jsPartMsgPost[2] = "\", \"";
                jsPartMsgPost[3] = ShowFlashUrl;
                jsPartMsgPost[4] = "\");";

                code = string.Concat(jsPartMsgPost);

                this.Response.Write(code);
            }
            else if (action == "LoadInfo")
            {
                Oblelor.Common.PartInfo partInfo = Oblelor.AccessDataProviders.DatabaseProvider.GetInstance().GetPartInfoByName(PartName);
                // Load builds output from the JSON already stored for this part name.
                Oblelor.Common.PartMsgPostInfo postInfo = jsSerializer.Deserialize<Oblelor.Common.PartMsgPostInfo>(partInfo.JCodes);
                string ShowFlashHeight = string.Empty;
                string ShowFlashUrl = string.Empty;

                Oblelor.Business.AppPartHtml.GetPartMsgPostHtml(PartName, postInfo, ref ShowFlashHeight, ref ShowFlashUrl);

                ShowFlashHeight = Oblelor.Common.Public.HtmlJsonEncode(ShowFlashHeight);
                ShowFlashUrl = Oblelor.Common.Public.HtmlJsonEncode(ShowFlashUrl);

                string[] jsPartMsgPost = new string[5];

                jsPartMsgPost[0] = "loadPartMsgPost(\"";
                jsPartMsgPost[1] = ShowFlashHeight;
                jsPartMsgPost[2] = "\", \"";
                jsPartMsgPost[3] = ShowFlashUrl;
                jsPartMsgPost[4] = "\");";

                code = string.Concat(jsPartMsgPost);

                this.Response.Write(code);
            }
            else if (action == "DelInfo")
            {
                // Removes the stored part matched by name.
                Oblelor.AccessDataProviders.DatabaseProvider.GetInstance().DelPartInfoByName(PartName);

                code = "部件删除成功";
                this.Response.Write(code);
            }
            else
            {
                // Reached for any Action other than the six handled names.
                this.Response.Write("未知的操作");
            }
        }
    }
}
