namespace Oblelor.Web
{
    using Oblelor.AccessDataProviders;
    using Oblelor.Business;
    using Oblelor.Common;
    using System;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;

    public class JUserInfoPage : Page, IRequiresSessionState
    {
        protected DefaultProfile Profile => (DefaultProfile)base.Context.Profile;

        protected HttpApplication ApplicationInstance => (HttpApplication)this.Context.ApplicationInstance;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Users.IsRegisterLogin())
            {
                ResponseHelper.WriteEnd(Intern("NotLogin"));
            }
            string mode = this.Request.Form["ReqMode"];
            string reqMode = RequestHelper.GetStringForm("ReqMode");
            string password = RequestHelper.GetStringForm("Password");
            string comanyName = RequestHelper.GetStringForm("CompanyName");
            string siteUrl = RequestHelper.GetStringForm("SiteUrl");
            string email = RequestHelper.GetStringForm("Email");
            string qq = RequestHelper.GetStringForm("QQ");
            string msn = RequestHelper.GetStringForm("Msn");
            string message = string.Empty;
            UserInfo info = (UserInfo)SessionStrategy.GetCurrentUserInfo();
            bool flag2 = info != null;
            if (flag2)
            {
                if (mode == "Read")
                {
                    this.Response.Write(Intern("JUserInfoUrl"));
                    return;
                }
                bool flag3 = reqMode == "ChagePasswordAllSite";
                if (flag3)
                {
                    DatabaseProvider.GetInstance().ModifyPassword(info.UserName, password);
                }
                MembershipInfo info2 = DatabaseProvider.GetInstance().GetMembershipInfoByUserName(info.UserName);
                info2.Email = email;
                DatabaseProvider.GetInstance().UpdateMembershipInfo(info2);
                info.CompanyName = comanyName;
                info.SiteUrl = siteUrl;
                info.QQ = qq;
                info.Msn = msn;
                DatabaseProvider.GetInstance().UpdateUserInfo(info);
                SessionHelper.RemoveValue(SessionKeys.MyUserName);
                message = Intern("修改成功!");
                this.Response.Write(message);
            }
        }

        private static string Intern(string value)
        {
            return string.Intern(value);
        }
    }
}
