/*
 * Serves form posts that create, save, load, preview, render and delete a stored login-part
 * record, answering with script text. The request supplies an action, a JSON code string, a part
 * name and a numeric part type. Branches keep PartInfo through the DatabaseProvider instance and
 * turn the JSON into PartUserLoginInfo. For the rendering branches, AppPartHtml fills two HTML
 * fragments, which are encoded with Public.HtmlJsonEncode and spliced between fixed pieces into
 * the response.
 */
namespace Oblelor.Web
{
    using System;
    using System.Web;
    using System.Web.Profile;
    using System.Web.Script.Serialization;
    using System.Web.SessionState;

    using Oblelor.AccessDataProviders;
    using Oblelor.Business;
    using Oblelor.Common;
    using Oblelor.Common.Config;

    /// <summary>
    /// The IRequiresSessionState marker gives this page read-write session state.
    /// </summary>
    public class JPartUserLogin : System.Web.UI.Page, IRequiresSessionState
    {
        /// <summary>
        /// 自定义个人化配置信息
        /// </summary>
        protected DefaultProfile Profile
        {
            get
            {
                // The cast throws InvalidCastException if the configured profile is of another
                // type.
                return (DefaultProfile)Context.Profile;
            }
        }
        /// <summary>
        /// 当前应用程序实例
        /// </summary>
        protected HttpApplication ApplicationInstance
        {
            get
            {
                return Context.ApplicationInstance;
            }
        }
        /// <summary>
        /// Runs the admin check, reads the form fields, then takes the one branch whose text
        /// matches the action field.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            bool isUserLogined = Users.IsAdminLogin();
            string action;
            string jcodes;
            string partName;
            int partType;
            string jcode = string.Empty;
            JavaScriptSerializer serializer;
            PartInfo part;
            PartUserLoginInfo loginpart;
            string[] jFuncs;
            string jUserBefore;
            string jUserAfter;
            string partCodes;
            string scriptUrl;

            // Callers that fail the admin check are answered through ResponseHelper.WriteEnd.
            if (!isUserLogined)
            {
                ResponseHelper.WriteEnd("");
            }

            // The action is read straight from Request.Form, so it is null when the field is
            // absent; null matches no branch and falls to the final else.
            action = Request.Form[""];
            jcodes = RequestHelper.GetStringForm("");
            partName = RequestHelper.GetStringForm("partName");
            // The integer is cast to PartType below without a range check, so any number is stored
            // as given.
            partType = RequestHelper.GetIntForm("partType");
            serializer = new JavaScriptSerializer();

            if (action == "")
            {
                // Creates a new record from the posted name, type and JSON.
                part = new PartInfo();
                part.PartType = (PartType)partType;
                part.PartName = partName;
                part.JCodes = jcodes;
                DatabaseProvider.GetInstance().AddPartInfo(part);

                jcode = "";
                Response.Write(jcode);
            }
            else if (action == "")
            {
                // Saves the posted JSON over the stored record, then renders a preview from that
                // same JSON.
                part = DatabaseProvider.GetInstance().GetPartInfoByName(partName);
                part.JCodes = jcodes;
                DatabaseProvider.GetInstance().UpdatePartInfo(part);

                // JavaScriptSerializer throws ArgumentException when the posted text is not valid
                // JSON.
                loginpart = serializer.Deserialize<PartUserLoginInfo>(jcodes);
                jUserBefore = string.Empty;
                jUserAfter = string.Empty;
                // Both fragments start empty and are filled through the ref parameters.
                AppPartHtml.GetPartUserLoginHtml(partName, loginpart, ref jUserBefore, ref jUserAfter);
                jUserBefore = Public.HtmlJsonEncode(jUserBefore);
                jUserAfter = Public.HtmlJsonEncode(jUserAfter);

                // The encoded fragments sit at indexes 1 and 3 between fixed pieces, then all five
                // are joined in order.
                jFuncs = new string[5];
                jFuncs[0] = "";
                jFuncs[1] = jUserBefore;
                jFuncs[2] = "";
                jFuncs[3] = jUserAfter;
                jFuncs[4] = "";

                jcode = string.Concat(jFuncs);
                Response.Write(jcode);
            }
            else if (action == "")
            {
                part = DatabaseProvider.GetInstance().GetPartInfoByName(partName);
                partCodes = part.JCodes;
                // The script URL joins the site URL with the configured file path.
                scriptUrl = string.Format("", SiteHelper.SiteUrl, SiteBaseConfigs.GetBaseConfig().FilePath);

                jFuncs = new string[5];
                jFuncs[0] = "";
                jFuncs[1] = scriptUrl;
                jFuncs[2] = "";
                // The stored JSON is written as it is, with no HtmlJsonEncode step.
                jFuncs[3] = partCodes;
                jFuncs[4] = "";

                jcode = string.Concat(jFuncs);
                Response.Write(jcode);
            }
            else if (action == "")
            {
                // Previews from the posted JSON without touching the database.
                loginpart = serializer.Deserialize<PartUserLoginInfo>(jcodes);
                jUserBefore = string.Empty;
                jUserAfter = string.Empty;
                AppPartHtml.GetPartUserLoginHtml(partName, loginpart, ref jUserBefore, ref jUserAfter);
                jUserBefore = Public.HtmlJsonEncode(jUserBefore);
                jUserAfter = Public.HtmlJsonEncode(jUserAfter);

                jFuncs = new string[5];
                jFuncs[0] = "";
                jFuncs[1] = jUserBefore;
                jFuncs[2] = "";
                jFuncs[3] = jUserAfter;
                jFuncs[4] = "";

                jcode = string.Concat(jFuncs);
                Response.Write(jcode);
            }
            else if (action == "")
            {
                part = DatabaseProvider.GetInstance().GetPartInfoByName(partName);
                // Renders from the JSON already stored for this name, not from the posted one.
                loginpart = serializer.Deserialize<PartUserLoginInfo>(part.JCodes);
                jUserBefore = string.Empty;
                jUserAfter = string.Empty;
                AppPartHtml.GetPartUserLoginHtml(partName, loginpart, ref jUserBefore, ref jUserAfter);
                jUserBefore = Public.HtmlJsonEncode(jUserBefore);
                jUserAfter = Public.HtmlJsonEncode(jUserAfter);

                jFuncs = new string[5];
                jFuncs[0] = "";
                jFuncs[1] = jUserBefore;
                jFuncs[2] = "";
                jFuncs[3] = jUserAfter;
                jFuncs[4] = "";

                jcode = string.Concat(jFuncs);
                Response.Write(jcode);
            }
            else if (action == "")
            {
                // Deletes the record matching the posted name.
                DatabaseProvider.GetInstance().DelPartInfoByName(partName);

                jcode = "";
                Response.Write(jcode);
            }
            else
            {
                // Any unmatched action, including a missing one, gets this fixed reply.
                Response.Write("");
            }
        }
    }
}
