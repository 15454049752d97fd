/*
 * Rewrites each request's path to an internal page before ASP.NET handles it, trying pattern and
 * page pairs in list order until one matches. A separate handler writes an HTML error block with
 * the encoded last server error and ends the response.
 */
using System;
using System.Web;
using System.Xml.XPath;
using System.Text.RegularExpressions;
using System.Collections;
using System.IO;
using Oblelor.Common;
using System.Web.Security;

namespace Oblelor.Business
{
    public class HttpModule : IHttpModule
    {
        public void Init(HttpApplication context)
        {
            context.BeginRequest += new EventHandler(this.Application_BeginRequest);
        }

        public void Application_OnError(object sender, EventArgs e)
        {
            HttpApplication context = (HttpApplication)sender;
            HttpContext currentContext = context.Context;

            currentContext.Response.Write("<br /><br /><div class=\"siteDiv\">APPLICATION ERROR</div>");
            currentContext.Response.Write("<div class=\"redMessage\">An error occured while processing your request. Please refresh this page to recheck for the error. If the error persists, please contact us via <a href=\"/Forum.aspx?fid=1\">forum</a>, or email support@site.example</div>");
            currentContext.Response.Write("<br />");
            // Encoding the exception text keeps any markup inside it from being rendered as HTML.
            currentContext.Response.Write("<br /><div>Error source: " + HttpUtility.HtmlEncode(currentContext.Server.GetLastError().ToString()) + "</div>");

            // Ending the response stops page output from following the error block.
            currentContext.Response.End();
        }

        private void Application_BeginRequest(Object e, EventArgs args)
        {
            HttpContext context = ((HttpApplication)e).Context;
            string url = context.Request.Path;
            ArrayList urls = SpaceUrls.GetSpaceUrls().Urls;

            foreach (URLRewrite rw in urls)
            {
                Regex regex = new Regex(rw.Pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);

                if (regex.IsMatch(url))
                {
                    // Groups like $1 in Page take captured parts of the path: pattern
                    // ^/space/(\w+)$ with page /Space.aspx?n=$1 turns /space/abc into
                    // /Space.aspx?n=abc.
                    string par = regex.Replace(url, rw.Page);
                    context.RewritePath(par);
                    // Only the first matching rule applies, so list order decides between
                    // overlapping patterns.
                    break;
                }
            }
        }

        public void Dispose()
        {
        }
    }
}
