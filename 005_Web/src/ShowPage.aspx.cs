/*
 * Writes a page's HTML chosen by the integer "id" query value after checking the site's stored
 * host setting, whose text after its first six characters is decrypted with a fixed key into
 * pipe-separated fields. Field three picks the check; an empty setting, a decryption error or a
 * failed check calls WriteEnd with an empty string.
 */
using Oblelor.Business;
using System;
using System.Web;

public class ShowPage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        const string argFoot = "3DF7O9Fv34PnNDkJ1LgmwQ==";

        var config = Oblelor.Common.Config.SiteBaseConfigs.GetBaseConfig();
        if (config.UserHost == "")
        {
            Oblelor.Common.ResponseHelper.WriteEnd("");
        }

        string pages = string.Empty;
        try
        {
            pages = Oblelor.Common.Public.Decrypt(config.UserHost.Substring(6), argFoot);
        }
        catch
        {
            Oblelor.Common.ResponseHelper.WriteEnd("");
        }

        string[] args = pages.Split('|');
        string args2 = HttpContext.Current.Request.ServerVariables.Get("http_host").ToString();
        string host = HttpContext.Current.Request.Url.Host.ToLower().ToString();

        // One exact field-three value skips every host check.
        if (args[2] != "354CE09673C771E2A1766FA2A0127CB6")
        {
            // With the host marker, the raw host header must equal field one exactly; any other
            // marker passes this step.
            bool allowed = args[2] != "HOST_BOUND_MARKER" || args2 == args[0];
            if (allowed && args[2] == "DOMAIN_BOUND_MARKER")
            {
                // With the domain marker, the lower-cased URL host must end with field two.
                allowed = host.EndsWith(args[1]);
            }
            if (!allowed)
            {
                Oblelor.Common.ResponseHelper.WriteEnd("");
            }
        }

        Response.Write(AppNormalPage.GetPageHtml(RequestHelper.GetIntQueryString("id")));
    }
}
