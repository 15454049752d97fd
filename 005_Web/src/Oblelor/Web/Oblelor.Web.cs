/*
 * Renames a stored photo from a form post and answers in plain text. Page_Load requires an admin
 * login, reads the action, photo id and new name from the form, loads the photo record through the
 * database provider, sets its name, saves it back and writes a short status reply.
 */
namespace Oblelor.Web
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.SessionState;

    public class JFolderView : System.Web.UI.Page, IRequiresSessionState
    {
        /// <summary>
        /// The explicit cast throws if the context's profile is not a DefaultProfile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        protected System.Web.HttpApplication ApplicationInstance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.Context.ApplicationInstance;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void Page_Load(object sender, EventArgs e)
        {
            bool isAdmin = Oblelor.Business.Users.IsAdminLogin();
            if (!isAdmin)
            {
                Oblelor.Common.ResponseHelper.WriteEnd("NoPermission");
            }

            string action = this.Request.Form["action"];
            int photoID = Oblelor.Business.RequestHelper.GetIntForm("b");
            string photoName = Oblelor.Business.RequestHelper.GetStringForm("ctl00$body$hidPhotoName");
            string responseText = string.Empty;

            // Plain text with nosniff tells browsers not to treat the echoed name as HTML or
            // script.
            this.Response.ContentType = "text/plain";
            this.Response.AddHeader("X-Content-Type-Options", "nosniff");

            // Any other action, including a missing field (null), gets "error" and nothing is
            // saved.
            if (action != "rename")
            {
                this.Response.Write("error");
                return;
            }

            // The whole record is read and written back, so only PhotoName changes.
            Oblelor.Common.PhotoInfo photoInfo = (Oblelor.Common.PhotoInfo)Oblelor.AccessDataProviders.DatabaseProvider.GetInstance().GetPhotoInfoByID(photoID);

            photoInfo.PhotoName = photoName;

            Oblelor.AccessDataProviders.DatabaseProvider.GetInstance().UpdatePhotoInfo(photoInfo);

            // For the name "Beach" the reply is "ok:Beach;".
            responseText = "ok:" + photoInfo.PhotoName + ";";
            this.Response.Write(responseText);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public JFolderView()
        {
        }

    }

}
