/*
 * Answers form posts by writing a short text reply instead of a rendered page, with field "a"
 * choosing the action. One action reports whether the username in "a7" is taken. The other
 * registers that username with the password in "a8" and the email in "de", writes a cookie from
 * them, and returns the user index URL wrapped in fixed text. Each action returns at once, so any
 * other value gets the unknown-action reply.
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

    public class JUserReg : Page, IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Read straight from Request.Form; an absent field gives null, which matches neither
            // action.
            string actionString = base.Request.Form["a"];
            string usernameString = RequestHelper.GetStringForm("a7");
            string passwordString = RequestHelper.GetStringForm("a8");
            string emailString = RequestHelper.GetStringForm("de");
            string queryString = string.Empty;

            if (actionString == "j")
            {
                bool isUserExist = DatabaseProvider.GetInstance().GetUserIsExist(usernameString);
                string resultString = isUserExist ? "<user-exists>" : "<user-free>";
                queryString = "<check-prefix>" + resultString + "<check-suffix>";
                base.Response.Write(queryString);
                return;
            }

            if (actionString == "<register-action>")
            {
                // On a demo site no account or cookie is created; only the demo message is
                // written.
                if (!Apps.CheckDemoSite())
                {
                    // New accounts always join the Register group, with empty strings for the two
                    // parameters between password and group.
                    Users.CreateUser(usernameString, emailString, passwordString, string.Empty, string.Empty, GroupType.Register);
                    ResponseHelper.WriteCookie(usernameString, passwordString, 0);
                    string urlString = ConfigHelper.GetSiteUrls().ShowPageByType(PageType.UserIndex);
                    queryString = "<register-prefix>" + urlString + "<register-suffix>";
                    base.Response.Write(queryString);
                }
                else
                {
                    queryString = "<demo-site-message>";
                    base.Response.Write(queryString);
                }
                return;
            }

            base.Response.Write("<unknown-action>");
        }

        protected DefaultProfile Profile
        {
            get
            {
                // The cast throws if the configured profile is not a DefaultProfile.
                return (DefaultProfile) this.Context.Profile;
            }
        }

        protected HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }
    }
}
