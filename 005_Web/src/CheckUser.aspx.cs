/*
 * Handles a posted login form by checking the user name and password with the data provider and
 * redirecting according to the result. On success it updates the user's login date and writes a
 * cookie. When the ReturnUrl form value is "admin", administrators go to the admin area and
 * everyone else is refused. Any other value sends valid users to the home page. Failed checks and
 * the demo site redirect with a type code and message in the query string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Oblelor.AccessDataProviders;
using Oblelor.Business;
using Oblelor.Common;
using System.Data.SqlClient;



public partial class CheckUser : System.Web.UI.Page
{
    protected void Page_Load(object sender, System.EventArgs e)
    {
        string userName = Public.SqlInput(Request.Form["UserName"]);
        string password = Public.SqlInput(Request.Form["Password"]);
        Verify(userName, password);
    }

    private void Verify(string userName, string password)
    {
        bool isDemo = Apps.CheckDemoSite();
        string query;

        if (isDemo)
        {
            query = string.Concat("?type=", 6, "&message=", Public.UrlEncode("Login is disabled on the demo site"));
            ResponseHelper.Redirect(string.Format("{0}/Default.aspx{1}", SiteHelper.SiteUrl, query), true);
        }

        Users.Logout();

        string loginFrom = RequestHelper.GetStringForm("ReturnUrl");

        DataProvider dp = DatabaseProvider.GetInstance();

        bool valid = dp.ValidateUser(userName, password);

        if (valid)
        {
            UserInfo uInfo = dp.GetUserInfoByUserName(userName);

            // For example, ReturnUrl "admin" with an Administrator gives false and takes the admin
            // branch. Any other ReturnUrl gives true, so an administrator coming from elsewhere
            // lands on the public home page.
            bool notAdministrator = loginFrom == "admin" ? uInfo.GroupType != GroupType.Administrator : true;

            if (!notAdministrator)
            {
                uInfo.LoginDate = DateTime.Now;
                dp.UpdateUserInfo(uInfo);
                ResponseHelper.WriteCookie(userName, password, 0);

                Response.Redirect("Admin/Default.aspx");
            }
            else
            {
                // Reaching here with ReturnUrl "admin" means the user is not an Administrator, so
                // allowed is false. With any other value it is true.
                bool allowed = loginFrom == "admin" ? uInfo.GroupType == GroupType.Administrator : true;

                if (allowed)
                {
                    // save last input date
                    uInfo.LoginDate = DateTime.Now;
                    dp.UpdateUserInfo(uInfo);
                    ResponseHelper.WriteCookie(userName, password, 0);

                    query = string.Concat("?type=", 1, "&message=", Public.UrlEncode("Login succeeded"));
                    Response.Redirect("Default.aspx" + query);
                }
                else
                {
                    query = string.Concat("?type=", 4, "&message=", Public.UrlEncode("Access denied"));
                    Response.Redirect("Login.aspx" + query);
                }
            }
        }
        else
        {
            // Both branches carry the same message and differ only in the type code, which depends
            // on whether ReturnUrl was "login".
            if (loginFrom != "login")
            {
                query = string.Concat("?type=", 2, "&message=", Public.UrlEncode("Invalid user name or password"));
            }
            else
            {
                query = string.Concat("?type=", 4, "&message=", Public.UrlEncode("Invalid user name or password"));
            }

            Response.Redirect("Login.aspx" + query);
        }
    }
}
