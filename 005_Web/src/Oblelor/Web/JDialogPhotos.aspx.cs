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
            string str = RequestHelper.GetStringForm("PLinkURL");
            string str2 = RequestHelper.GetStringForm("JPID");
            string str4 = string.Empty;
            bool flag = str != "mywebactive2.v2.temp";
            if (flag)
            {
                this.Response.Write(string.Empty);
                return;
            }
            List<PhotoInfo> personPhotosByIDAndPath = ((DataProvider) DatabaseProvider.GetInstance()).GetPhotoInfos(str2);
            for (int i = 0; i < personPhotosByIDAndPath.Count; i++)
            {
                str4 = str4 + string.Format("<img src=\"{0}\" id=\"Photo{1}\" alt=\"{2}\"  update=\"false\">", new object[] { HttpUtility.HtmlEncode((object) Apps.GetPhotoImgPath(personPhotosByIDAndPath[i].RealName)), HttpUtility.HtmlEncode((object) personPhotosByIDAndPath[i].PhotoID), HttpUtility.HtmlEncode((object) personPhotosByIDAndPath[i].PhotoName) });
                if (i + 1 < personPhotosByIDAndPath.Count)
                {
                    str4 = str4 + ",";
                }
            }
            object obj2 = ";";
            object obj3 = str4 + "";
            this.Response.Write((string) obj3 + obj2);
        }

        protected DefaultProfile Profile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                DefaultProfile profile = (DefaultProfile) this.Context.Profile;
                return profile;
            }
        }

        protected HttpApplication ApplicationInstance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                HttpApplication applicationInstance = this.Context.ApplicationInstance;
                return applicationInstance;
            }
        }
    }
}
