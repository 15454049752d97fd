/*
 * Handles admin requests that manage one named product-show part, choosing the operation from the
 * posted AdminCookie form value. Parts keep their settings as JSON in JCodes through
 * DatabaseProvider. The update, preview and show branches deserialize that JSON into
 * PartProductShowInfo and render title and body HTML with AppPartHtml.GetPartProductShowHtml. They
 * encode both with Public.HtmlJsonEncode and write them out between fixed marker strings. The add
 * and delete branches only answer with an alert script, and every reply is written straight to the
 * response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Oblelor.Common;
using Oblelor.Common.Config;
using Oblelor.AccessDataProviders;
using Oblelor.Business;
namespace Oblelor.Web
{
    public class JPartProductShow : System.Web.UI.Page, IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The admin check runs before any form value is read; a caller who is not an admin
            // gets the refusal alert through ResponseHelper.WriteEnd.
            bool isAdmin = Business.Users.IsAdminLogin();
            if (isAdmin == false)
            {
                ResponseHelper.WriteEnd("alert(\"对不起,你没有管理员权限。不允许该操作！\");");
            }
            // The AdminCookie field carries the action name (add, update, getcode, preview, show
            // or delete), and == compares it case-sensitively, so "Add" falls to the final else.
            string action = Request.Form["AdminCookie"];
            string jsonContent = RequestHelper.GetStringForm("JsonContent");
            string partName = RequestHelper.GetStringForm("PartName");
            // The integer is cast to PartType with no range check, so any posted value is stored
            // as it is.
            int partType = RequestHelper.GetIntForm("PartType");
            string result = string.Empty;
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            PartInfo partInfo;
            PartProductShowInfo partProductShowInfo;
            string htmlTitle;
            string htmlBody;
            string[] strArray;
            if (action == "add")
            {
                partInfo = new PartInfo();
                partInfo.PartType = (PartType)partType;
                partInfo.PartName = partName;
                // The raw JSON is stored unparsed; nothing here checks that it deserializes into
                // PartProductShowInfo.
                partInfo.JCodes = jsonContent;
                DatabaseProvider.GetInstance().AddPartInfo(partInfo);
                result = "alert(\"Saved.\");";
                Response.Write(result);
            }
            else if (action == "update")
            {
                // Update replaces only JCodes on the stored part and saves it, then renders the
                // new JSON so the caller gets the same output as preview.
                partInfo = DatabaseProvider.GetInstance().GetPartInfoByName(partName);
                partInfo.JCodes = jsonContent;
                DatabaseProvider.GetInstance().UpdatePartInfo(partInfo);
                partProductShowInfo = serializer.Deserialize<PartProductShowInfo>(jsonContent);
                htmlTitle = string.Empty;
                htmlBody = string.Empty;
                // Title and body come back through ref parameters, which is why both are set to
                // empty first.
                AppPartHtml.GetPartProductShowHtml(partName, partProductShowInfo, ref htmlTitle, ref htmlBody);
                htmlTitle = Public.HtmlJsonEncode(htmlTitle);
                htmlBody = Public.HtmlJsonEncode(htmlBody);
                // The five pieces are joined with no delimiter, so size-none, IPart_Link and
                // txtFooter are the only markers around the two values; update, preview and show
                // share this layout.
                strArray = new string[5];
                strArray[0] = "size-none";
                strArray[1] = htmlTitle;
                strArray[2] = "IPart_Link";
                strArray[3] = htmlBody;
                strArray[4] = "txtFooter";
                result = string.Concat(strArray);
                Response.Write(result);
            }
            else if (action == "getcode")
            {
                partInfo = DatabaseProvider.GetInstance().GetPartInfoByName(partName);
                string partCodes = partInfo.JCodes;
                // Unlike the render branches, getcode returns the site URL joined to the
                // configured file path, then the stored JSON itself without HtmlJsonEncode.
                string scriptUrl = string.Format("{0}{1}", SiteHelper.SiteUrl, SiteBaseConfigs.GetBaseConfig().FilePath);
                strArray = new string[5];
                strArray[0] = "size-none";
                strArray[1] = scriptUrl;
                strArray[2] = "IPart_Link";
                strArray[3] = partCodes;
                strArray[4] = "txtFooter";
                result = string.Concat(strArray);
                Response.Write(result);
            }
            else if (action == "preview")
            {
                // Preview renders the posted JSON without reading or writing the database.
                partProductShowInfo = serializer.Deserialize<PartProductShowInfo>(jsonContent);
                htmlTitle = string.Empty;
                htmlBody = string.Empty;
                AppPartHtml.GetPartProductShowHtml(partName, partProductShowInfo, ref htmlTitle, ref htmlBody);
                htmlTitle = Public.HtmlJsonEncode(htmlTitle);
                htmlBody = Public.HtmlJsonEncode(htmlBody);
                strArray = new string[5];
                strArray[0] = "size-none";
                strArray[1] = htmlTitle;
                strArray[2] = "IPart_Link";
                strArray[3] = htmlBody;
                strArray[4] = "txtFooter";
                result = string.Concat(strArray);
                Response.Write(result);
            }
            else if (action == "show")
            {
                partInfo = DatabaseProvider.GetInstance().GetPartInfoByName(partName);
                // Show renders the stored JCodes and ignores any posted JsonContent.
                partProductShowInfo = serializer.Deserialize<PartProductShowInfo>(partInfo.JCodes);
                htmlTitle = string.Empty;
                htmlBody = string.Empty;
                AppPartHtml.GetPartProductShowHtml(partName, partProductShowInfo, ref htmlTitle, ref htmlBody);
                htmlTitle = Public.HtmlJsonEncode(htmlTitle);
                htmlBody = Public.HtmlJsonEncode(htmlBody);
                strArray = new string[5];
                strArray[0] = "size-none";
                strArray[1] = htmlTitle;
                strArray[2] = "IPart_Link";
                strArray[3] = htmlBody;
                strArray[4] = "txtFooter";
                result = string.Concat(strArray);
                Response.Write(result);
            }
            else if (action == "delete")
            {
                DatabaseProvider.GetInstance().DelPartInfoByName(partName);
                result = "alert(\"Deleted.\");";
                Response.Write(result);
            }
            else
            {
                // Any other action value gets the same message as the failed admin check.
                Response.Write("alert(\"对不起,你没有管理员权限。不允许该操作！\");");
            }
        }
    }
}
