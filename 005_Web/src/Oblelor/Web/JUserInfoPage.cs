/*
 * Saves a logged-in user's account details from posted form fields. Page_Load checks login, reads
 * the fields and gets the current user from the session. Unless the request only reads, it
 * optionally changes the password, writes the email to the membership record and the other fields
 * to the user record. It then drops a session entry and replies with a success text.
 */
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

    /// <summary>
    /// Implementing IRequiresSessionState gives the page read-write access to ASP.NET session
    /// state.
    /// </summary>
    public class JUserInfoPage : Page, IRequiresSessionState
    {
        /// <summary>
        /// This is a direct cast, so a profile of any other type throws InvalidCastException.
        /// </summary>
        protected DefaultProfile Profile => (DefaultProfile)base.Context.Profile;

        protected HttpApplication ApplicationInstance => this.Context.ApplicationInstance;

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
            UserInfo user = SessionStrategy.GetCurrentUserInfo();
            // With no current user, nothing is written to the response.
            if (user != null)
            {
                // A "Read" request only gets a string back and changes no records.
                if (mode == "Read")
                {
                    this.Response.Write(Intern("JUserInfoUrl"));
                    return;
                }
                if (reqMode == "ChagePasswordAllSite")
                {
                    DatabaseProvider.GetInstance().ModifyPassword(user.UserName, password);
                }
                MembershipInfo membership = DatabaseProvider.GetInstance().GetMembershipInfoByUserName(user.UserName);
                // Every field is assigned unconditionally, so each save replaces all of them with
                // whatever was posted.
                membership.Email = email;
                DatabaseProvider.GetInstance().UpdateMembershipInfo(membership);
                user.CompanyName = comanyName;
                user.SiteUrl = siteUrl;
                user.QQ = qq;
                user.Msn = msn;
                DatabaseProvider.GetInstance().UpdateUserInfo(user);
                // The MyUserName session entry is removed only after both records are updated.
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
