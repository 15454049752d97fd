/*
 * Checks the request host against a rule stored encrypted in the site base config, then calls
 * Users.CheckAdminLogin. UserHost is decrypted into pipe-separated fields, and the third field
 * selects how the host is compared.
 */
using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Oblelor.Common;
using Oblelor.Business;
using Oblelor.Common.Config;

public partial class Default : System.Web.UI.Page
{
    private const string DecryptKey = "DECRYPT_KEY_PLACEHOLDER";
    private const string UnrestrictedMode = "MODE_PLACEHOLDER_1";
    private const string ExactHostMode = "MODE_PLACEHOLDER_2";
    private const string DomainMode = "MODE_PLACEHOLDER_3";

    protected void Page_Load(object sender, EventArgs e)
    {
        SiteBaseConfigInfo userConfig = SiteBaseConfigs.GetBaseConfig();
        // An empty UserHost gets an empty response through WriteEnd.
        if (userConfig.UserHost == String.Empty)
        {
            ResponseHelper.WriteEnd("");
        }
        string originalAppsettings = String.Empty;
        try
        {
            // Six leading characters are skipped before decrypting, so a shorter string throws and
            // lands in the catch.
            originalAppsettings = Public.Decrypt(userConfig.UserHost.Substring(6), DecryptKey);
        }
        catch
        {
            ResponseHelper.WriteEnd("");
        }
        string[] appsettingarray = originalAppsettings.Split('|');
        string requestHost = Context.Request.ServerVariables["HTTP_HOST"].ToString();
        string originalUrl = Context.Request.Url.Host.ToLower();
        if (UnrestrictedMode != appsettingarray[2])
        {
            if (appsettingarray[2] == ExactHostMode && requestHost != appsettingarray[0])
            {
                ResponseHelper.WriteEnd("");
            }
            else if (appsettingarray[2] == DomainMode && !originalUrl.EndsWith(appsettingarray[1]))
            {
                ResponseHelper.WriteEnd("");
            }
        }
        Users.CheckAdminLogin();
    }
}
