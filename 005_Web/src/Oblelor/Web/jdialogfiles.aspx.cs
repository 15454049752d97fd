/*
 * Answers a form post with a JavaScript array literal describing files, for a dialog to consume.
 * Page_Load reads the name and folder form fields. A name of "object" returns an empty array at
 * once. Otherwise the folder's file records are fetched and each becomes an object literal with
 * id, name, url and img, whose string values are JavaScript-encoded before being placed inside
 * single quotes.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Oblelor.Common;
using Oblelor.Business;
using Oblelor.AccessDataProviders;

namespace Oblelor.Web
{
    public class JDialogFiles : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        protected HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            string name = RequestHelper.GetStringForm("name");
            string folder = RequestHelper.GetStringForm("folder");
            string result = string.Empty;

            if (name == "object")
            {
                // Exits before any database lookup, so the folder field is ignored in this case.
                Response.Write("new Array()");
                return;
            }

            List<FilesInfo> files = DatabaseProvider.GetInstance().GetFilesInfos(folder);
            result = "new Array(";
            for (int i = 0; i < files.Count; i++)
            {
                // The ID is written unquoted while the other fields are quoted; two files give new
                // Array({ id:..., ... },{ id:..., ... }).
                result = result + "" + string.Format("{{ id:{0}, name:'{1}', url:'{2}', img:'{3}'}}",
                    files[i].FileID,
                    HttpUtility.JavaScriptStringEncode(files[i].RealName),
                    HttpUtility.JavaScriptStringEncode(files[i].FileName),
                    HttpUtility.JavaScriptStringEncode(Apps.GetFilesImgPath(files[i].RealName))) + "";
                // Commas go only between entries, so an empty list still yields new Array().
                bool isLast = (i == files.Count - 1);
                if (!isLast)
                {
                    result = result + ",";
                }
            }
            result = result + ")";

            Response.Write(result);
        }
    }
}
