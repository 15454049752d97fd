/*
 * Answers admin-only AJAX requests that manage a named news-display part, replying to each with a
 * JavaScript snippet that assigns cms_datas. The Action form field picks the branch, Parameter
 * carries the part name used as the lookup key, and formValue carries the part's settings as JSON,
 * which are stored in JCodes. Update, Preview and Show deserialize that JSON into PartNewsShowInfo
 * and pass it to AppPartHtml.GetPartNewsShowHtml, which fills two HTML strings by reference; these
 * come back as JStr and JStr2. An Action value that matches no branch gets JStr 'ERROR'.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Oblelor.Common;
using Oblelor.Business;
using Oblelor.AccessDataProviders;

namespace Oblelor.Web
{
    public partial class JPartNewsShow : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Casts the current context's profile to DefaultProfile to give the page a typed accessor.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile//定义Profile属性访问对象
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        protected HttpApplication ApplicationInstance
        {
            get { return this.Context.ApplicationInstance; }
        }

        protected void Page_Load(System.Object sender, System.EventArgs e)
        {
            // Non-admins get JStr 'NO', and the return keeps every action below from running for
            // them.
            bool isAdmin = Users.IsAdminLogin();
            if (!isAdmin)
            {
                ResponseHelper.WriteEnd("var cms_datas = { JStr: 'NO' };");
                return;
            }

            // Action is read raw and compared case-sensitively with the literals below, so a
            // missing or differently cased value falls through to the ERROR reply.
            var action = Request.Form["Action"];
            var formValue = RequestHelper.GetStringForm("formValue");
            var parameter = RequestHelper.GetStringForm("Parameter");
            int partType = RequestHelper.GetIntForm("PartType");

            string cny = String.Empty;
            // A single serializer serves each branch that reads the settings JSON.
            System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();

            Oblelor.Common.PartInfo partInfo;
            Oblelor.Common.PartNewsShowInfo partShowInfo;
            string partBoxHtml, partNewsItemHtml;

            // Add stores formValue unchanged as the part's JCodes under the name in Parameter and
            // returns no HTML.
            if (action == "Add")
            {
                partInfo = new Oblelor.Common.PartInfo();
                partInfo.PartType = (PartType)partType;
                partInfo.PartName = parameter;
                partInfo.JCodes = formValue;
                DatabaseProvider.GetInstance().AddPartInfo(partInfo);

                cny = "var cms_datas = { JStr: 'OK' };";
                Response.Write(cny);
            }
            else if (action == "Update")
            {
                // Update saves the new JSON first and then renders from that same formValue, so
                // the returned markup matches what was stored.
                partInfo = (Oblelor.Common.PartInfo)DatabaseProvider.GetInstance().GetPartInfoByName(parameter);
                partInfo.JCodes = formValue;
                DatabaseProvider.GetInstance().UpdatePartInfo(partInfo);

                partShowInfo = serializer.Deserialize<Oblelor.Common.PartNewsShowInfo>(formValue);
                partBoxHtml = String.Empty;
                partNewsItemHtml = String.Empty;
                Oblelor.Business.AppPartHtml.GetPartNewsShowHtml(parameter, partShowInfo, ref partBoxHtml, ref partNewsItemHtml);
                // Both strings are placed inside single-quoted JavaScript literals in the reply,
                // so each passes through HtmlJsonEncode first.
                partBoxHtml = Public.HtmlJsonEncode(partBoxHtml);
                partNewsItemHtml = Public.HtmlJsonEncode(partNewsItemHtml);

                cny = string.Concat(new string[]
                {
                    "var cms_datas = { JStr: '",
                    partBoxHtml,
                    "', JStr2: '",
                    partNewsItemHtml,
                    "'};"
                });
                Response.Write(cny);
            }
            else if (action == "JCode")
            {
                partInfo = (Oblelor.Common.PartInfo)DatabaseProvider.GetInstance().GetPartInfoByName(parameter);
                string jCodes = partInfo.JCodes;
                // The URL is plain concatenation of SiteUrl, the configured FilePath and the page
                // name, with no separator added, so the configured values must already carry their
                // slashes.
                string scriptUrl = String.Format("{0}{1}JPartNewsShow.aspx", SiteHelper.SiteUrl, Oblelor.Common.Config.SiteBaseConfigs.GetBaseConfig().FilePath);

                // JavaScriptStringEncode escapes quotes and backslashes so the URL and the stored
                // JSON can sit inside the single-quoted literals; JStr2 holds the saved settings
                // rather than rendered HTML.
                cny = string.Concat(new string[]
                {
                    "var cms_datas = { JStr: '",
                    HttpUtility.JavaScriptStringEncode(scriptUrl),
                    "', JStr2: '",
                    HttpUtility.JavaScriptStringEncode(jCodes),
                    "'};"
                });
                Response.Write(cny);
            }
            else if (action == "Preview")
            {
                // Preview renders straight from the posted JSON and reads or writes nothing in the
                // database.
                partShowInfo = serializer.Deserialize<Oblelor.Common.PartNewsShowInfo>(formValue);
                partBoxHtml = String.Empty;
                partNewsItemHtml = String.Empty;
                Oblelor.Business.AppPartHtml.GetPartNewsShowHtml(parameter, partShowInfo, ref partBoxHtml, ref partNewsItemHtml);
                partBoxHtml = Public.HtmlJsonEncode(partBoxHtml);
                partNewsItemHtml = Public.HtmlJsonEncode(partNewsItemHtml);

                cny = string.Concat(new string[]
                {
                    "var cms_datas = { JStr: '",
                    partBoxHtml,
                    "', JStr2: '",
                    partNewsItemHtml,
                    "'};"
                });
                Response.Write(cny);
            }
            else if (action == "Show")
            {
                partInfo = (Oblelor.Common.PartInfo)DatabaseProvider.GetInstance().GetPartInfoByName(parameter);
                // Show renders from the stored JCodes instead of the posted formValue, so it
                // reflects the last saved settings.
                partShowInfo = serializer.Deserialize<Oblelor.Common.PartNewsShowInfo>(partInfo.JCodes);
                partBoxHtml = String.Empty;
                partNewsItemHtml = String.Empty;
                Oblelor.Business.AppPartHtml.GetPartNewsShowHtml(parameter, partShowInfo, ref partBoxHtml, ref partNewsItemHtml);
                partBoxHtml = Public.HtmlJsonEncode(partBoxHtml);
                partNewsItemHtml = Public.HtmlJsonEncode(partNewsItemHtml);

                cny = string.Concat(new string[]
                {
                    "var cms_datas = { JStr: '",
                    partBoxHtml,
                    "', JStr2: '",
                    partNewsItemHtml,
                    "'};"
                });
                Response.Write(cny);
            }
            else if (action == "Delete")
            {
                DatabaseProvider.GetInstance().DelPartInfoByName(parameter);

                // The reply is OK once DelPartInfoByName returns, whether or not a part with that
                // name existed.
                cny = "var cms_datas = { JStr: 'OK' };";
                Response.Write(cny);
            }
            else
            {
                Response.Write("var cms_datas = { JStr: 'ERROR' };");
            }
        }
    }
}
