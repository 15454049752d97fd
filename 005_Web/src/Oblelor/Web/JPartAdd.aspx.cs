/*
 * Handles posted form requests by writing short JSON replies built by hand. After a permission
 * check through Users.IsAdminLogin, the "action" field picks the reply: "getOptions" returns a
 * comma-separated list of numeric codes chosen by "optionType", and "checkName" asks
 * DatabaseProvider whether "partName" already exists. Any other action gets returnCode 0.
 */
using System;
using Oblelor.Business;
using Oblelor.AccessDataProviders;
using Oblelor.Controls;
using Oblelor.Common;
using System.Web;
using System.Web.UI;

namespace Oblelor.Web
{
    public partial class JPartAdd : Page, System.Web.SessionState.IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string responseMessage = string.Empty;
            // Only the admin check guards the actions below; a failed check writes the
            // no-permission reply through ResponseHelper.WriteEnd.
            bool canEdit = Users.IsAdminLogin();
            if (!canEdit)
            {
                ResponseHelper.WriteEnd("{\"returnCode\":0,\"tipsMessage\":\"no permission\"}");
            }

            // The action is read from Request.Form directly, while the other two fields go through
            // RequestHelper.
            string action = Request.Form["action"];
            string optionType = RequestHelper.GetStringForm("optionType");
            string partName = RequestHelper.GetStringForm("partName");

            if (action == "getOptions")
            {
                string options = string.Empty;
                // An optionType matching no case leaves options empty, so the reply still has
                // returnCode 1 with an empty "options" value. For example, "type4" gives "15,17".
                switch (optionType)
                {
                    case "type0":
                        options = string.Format("{0},{1},{2},{3},{4},{5},{6}", new object[] { 1, 2, 3, 4, 5, 6, 7 });
                        break;
                    case "type1":
                        options = string.Format("{0},{1},{2}", 12, 13, 14);
                        break;
                    case "type2":
                        options = string.Format("{0},{1},{2}", 8, 9, 10);
                        break;
                    case "type3":
                        options = string.Format("{0},{1},{2}", 20, 21, 22);
                        break;
                    case "type4":
                        options = string.Format("{0},{1}", 15, 17);
                        break;
                    case "type5":
                        options = string.Format("{0}", 18);
                        break;
                    case "type6":
                        options = string.Format("{0}", 19);
                        break;
                }
                // The list is passed through Public.HtmlJsonEncode before it is placed between the
                // quotes of the JSON value.
                options = Public.HtmlJsonEncode(options);
                responseMessage = "{\"returnCode\":1,\"options\":\"" + options + "\"}";
                Response.Write(responseMessage);
            }
            else if (action == "checkName")
            {
                bool nameExists = DatabaseProvider.GetInstance().GetPartNameExist(partName);
                // The flag is sent as the string "1" or "0", not as a JSON boolean.
                string exists = nameExists ? "1" : "0";
                responseMessage = "{\"returnCode\":1,\"exists\":\"" + exists + "\"}";
                Response.Write(responseMessage);
            }
            else
            {
                Response.Write("{\"returnCode\":0,\"tipsMessage\":\"unknown action\"}");
            }
        }
    }
}
