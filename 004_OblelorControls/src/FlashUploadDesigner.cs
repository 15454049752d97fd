/*
 * Builds the text a visual designer shows in place of a FlashUpload control. GetDesignTimeHtml
 * formats a label from a token returned by GetProfileId and the control's Width, and falls back to
 * an error placeholder on ApplicationException. GetProfileId keeps a path taken from the web
 * configuration in the process-wide HttpRuntime cache under "appConfig", filling it through
 * GetConfigDirectory when the entry is empty. It then joins that path with the settings file path
 * and rewrites the result with fixed replacements.
 */
using System;
using System.Configuration;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Caching;
using System.Web.Configuration;
using System.Web.UI.Design;

namespace Oblelor.Controls
{
	public class FlashUploadDesigner : ControlDesigner
	{
		public FlashUploadDesigner():base()
		{
		}

        public override string GetDesignTimeHtml()
        {
            // The component is expected to be a FlashUpload, and its Width fills the {1} slot of
            // the label.
            FlashUpload fu = this.Component as FlashUpload;
            string returnValue;
            try
            {
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                stringBuilder.AppendFormat("The Oblelor Flash Uploader with id {0} ({1})",
                      (object)GetProfileId("~/App_Plugins/Oblelor/Config/Settings.config"),
                      (object)fu.Width,
                      (object)fu.Height);
                returnValue = stringBuilder.ToString();
            }
            catch (ApplicationException ex)
            {
                returnValue = this.GetErrorDesignTimeHtml(ex);
            }
            return returnValue;
        }

        protected override string GetEmptyDesignTimeHtml()
        {
            return this.CreatePlaceHolderDesignTimeHtml("Flash Uploader");
        }

        protected override string GetErrorDesignTimeHtml(Exception ex)
        {
            return this.CreatePlaceHolderDesignTimeHtml("Flash Uploader" + ex.ToString());
        }

		private string GetProfileId(string settingsFile)
		{
			string token;
			string cacheKey = "appConfig";

            // HttpRuntime.Cache is shared by the whole process, so every designer instance reads
            // and writes this one key.
            string appConfig = (string)HttpRuntime.Cache[cacheKey];

                // Cache.Add leaves any existing entry in place, and the new item expires ten hours
                // after insertion with no sliding window.
                if (string.IsNullOrEmpty(appConfig))
                {
                        // store the object in the cache
                        HttpRuntime.Cache.Add(cacheKey,
                                            GetConfigDirectory(),
                                            null,
                                            DateTime.Now.AddHours(10),
                                            TimeSpan.Zero,
                                            CacheItemPriority.NotRemovable,
                                            null);
                }

            token = (string)HttpRuntime.Cache[cacheKey] + "<separator>" + settingsFile;
            token = token.Replace(@"""", @"""").Replace("<old-value>", "<new-value>");
            token = Regex.Replace(token, "<pattern>", "<replacement>", RegexOptions.IgnoreCase);
            // Removes only the last character when the token ends with the trailing marker.
            if (token.EndsWith("<trailing>"))
            {
                token = token.Remove(token.Length - 1);
            }

			return token;
		}

		private string GetConfigDirectory()
		{
			// Gets the Web Config
            IWebApplication webAppDesignerService = (IWebApplication)this.Component.Site.GetService(typeof(IWebApplication));
            // Opens the web configuration read-only through the design host's IWebApplication
            // service, reached via the component's Site.
            Configuration cfgWebConfig = webAppDesignerService.OpenWebConfiguration(true);

			ConfigurationSectionGroup reportSectionGroup = cfgWebConfig.GetSectionGroup("umbracoConfiguration");
			ProfileSection reportsSection = (ProfileSection)reportSectionGroup.Sections["settings"];

            string filePath = cfgWebConfig.FilePath;
            // Keeps the part of the config file path before the last separator; if none is found,
            // LastIndexOf returns -1 and Substring throws ArgumentOutOfRangeException.
            return filePath.Substring(0, filePath.LastIndexOf("<separator>"));
		}
    }
}
