/*
 * Admin page that reads the site's UserHost setting, decrypts it and compares the fields of the
 * result with a server variable and the request host before it requires an administrator login.
 * Each failed step calls ResponseHelper.WriteEnd with an empty string.
 */
using System;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using Oblelor.Common;
using Oblelor.Common.Config;
using Oblelor.Business;

public class PartAdd : System.Web.UI.Page,IRequiresSessionState
{
    protected Oblelor.Controls.NButton btnCreate;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        SiteBaseConfigInfo siteBaseConfig;
        bool isValid = false;
        string sign = string.Empty;

        siteBaseConfig = SiteBaseConfigs.GetBaseConfig();
        // An empty UserHost counts as invalid.
        isValid = siteBaseConfig.UserHost != string.Empty;
        if (!isValid)
        {
            ResponseHelper.WriteEnd("");
        }

        sign = string.Empty;
        try
        {
            // The first six characters of UserHost are skipped; a shorter string makes
            // Substring(6) throw, and the catch handles that the same way as a failed decryption.
            sign = Public.Decrypt(siteBaseConfig.UserHost.Substring(6), "YOUR_DECRYPT_KEY");
        }
        catch
        {
            ResponseHelper.WriteEnd("");
        }

        // Fields are read by position: index 0 is compared with the server variable, index 1 with
        // the end of the host, and index 2 decides whether those checks apply; a result with fewer
        // than three fields makes signParts[2] throw.
        string[] signParts = sign.Split(new char[] { '|' });
        string serverValue = HttpContext.Current.Request.ServerVariables.Get("").ToString();
        // Only the request host is lower-cased before the EndsWith comparison; signParts[1] is
        // used as it stands.
        string host = HttpContext.Current.Request.Url.Host.ToLower();

        if (signParts[2] != "")
        {
            if (signParts[2] == "")
            {
                isValid = serverValue == signParts[0];
            }
            else
            {
                isValid = true;
            }
            if (!isValid)
            {
                ResponseHelper.WriteEnd("");
            }

            if (signParts[2] == "")
            {
                isValid = host.EndsWith(signParts[1]);
            }
            else
            {
                isValid = true;
            }
            if (!isValid)
            {
                ResponseHelper.WriteEnd("");
            }
        }

        // The administrator login check runs only after all the sign checks.
        Users.CheckAdminLogin();
    }
}
