/*
 * Answers a form post with a text list of photo image tags: when PLinkURL matches a fixed value,
 * the photos for the posted JPID are fetched from the database provider, each is written as an
 * HTML-encoded img tag, and the tags are joined by commas and closed by a semicolon.
 */
namespace Oblelor.Web
{
    using Oblelor.AccessDataProviders;
    using Oblelor.Business;
    using Oblelor.Common;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;

    public class JDialogPhotos : Page, IRequiresSessionState
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Page_Load(object sender, EventArgs e)
        {
            string linkUrl = RequestHelper.GetStringForm("PLinkURL");
            string fileExts = RequestHelper.GetStringForm("JPID");
            string html = string.Empty;
            // Any other PLinkURL value ends the request with an empty response body.
            if (linkUrl != "mywebactive2.v2.temp")
            {
                this.Response.Write(string.Empty);
                return;
            }
            List<PhotoInfo> photos = DatabaseProvider.GetInstance().GetPhotoInfos(fileExts);
            for (int i = 0; i < photos.Count; i++)
            {
                html = html + string.Format("<img src=\"{0}\" id=\"Photo{1}\" alt=\"{2}\"  update=\"false\">", new object[] { HttpUtility.HtmlEncode((object) Apps.GetPhotoImgPath(photos[i].RealName)), HttpUtility.HtmlEncode((object) photos[i].PhotoID), HttpUtility.HtmlEncode((object) photos[i].PhotoName) });
                // The comma goes only between tags, so three photos give "a,b,c;" and an empty
                // list gives just ";".
                if (i + 1 < photos.Count)
                {
                    html = html + ",";
                }
            }
            this.Response.Write(html + ";");
        }

        /// <summary>
        /// The cast throws if the context's profile is some other type.
        /// </summary>
        protected DefaultProfile Profile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (DefaultProfile) this.Context.Profile;
            }
        }

        protected HttpApplication ApplicationInstance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.Context.ApplicationInstance;
            }
        }
    }
}
