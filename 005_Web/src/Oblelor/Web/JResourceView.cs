/*
 * Renames a stored file record from a posted form. After an admin-login check it reads the action,
 * file id and new name, then loads the record by id, sets its name and saves it. It writes the
 * HTML-encoded name back inside a block comment, and any action other than "rename" gets "error".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Oblelor.Business;
using Oblelor.Common;
using Oblelor.AccessDataProviders;

namespace Oblelor.Web
{
    public class JResourceView : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            bool isDebug = Users.IsAdminLogin();

            if (!isDebug)
            {
                ResponseHelper.WriteEnd("nopermission");
            }
            string action = Request.Form["log"];
            int fileId = RequestHelper.GetIntForm("fileId");
            string newName = RequestHelper.GetStringForm("text");
            string log = string.Empty;
            // Only the exact, case-sensitive value "rename" passes, and a missing field reads as
            // null, which also gets "error".
            if (action != "rename")
            {
                Response.Write("error");
                return;
            }

            FilesInfo filesInfo = DatabaseProvider.GetInstance().GetFilesInfoByID(fileId);
            filesInfo.FileName = newName;
            DatabaseProvider.GetInstance().UpdateFilesInfo(filesInfo);

            log = "/*" + HttpUtility.HtmlEncode(filesInfo.FileName) + "*/\r\n";
            Response.Write(log);
        }

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected System.Web.HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }

    }

}
