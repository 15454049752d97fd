/*
 * Produces the design-surface preview for an NButton control. GetDesignTimeHtml resolves the
 * button's image to a disk path through FixPath, which caches a directory found by GetVirtWebDir
 * from the site's web configuration. It then emits markup, or a placeholder when there is no
 * NButton, the image file is missing, or an ApplicationException occurs. MapPath is a separate
 * static helper that applies the same string clean-up to a path mapped through the current HTTP
 * context.
 */
using System;
using System.Configuration;
using System.Text;
using System.Text.RegularExpressions;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

using System.ComponentModel.Design;

namespace Oblelor.Controls
{
    public class NButtonDesigner : System.Web.UI.Design.ControlDesigner
    {
        public NButtonDesigner() : base()
        {
        }

        public override string GetDesignTimeHtml()
        {
            NButton objConrol;
            string sImgPath;
            string sErr;
            string sReturnHtml;
            // A null here means the designed component is not an NButton, so the empty-state
            // placeholder is shown instead.
            objConrol = Component as NButton;
            if (objConrol == null)
                return GetEmptyDesignTimeHtml();
            // FixPath runs outside the try block, so any exception it raises, such as one from
            // GetVirtWebDir, is not turned into error markup here.
            sImgPath = FixPath(string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(24248), 1178532174)) + objConrol.ButtonImgUrl);
            // The check is made against the file system, so an image URL that cannot be found on
            // disk shows a placeholder that includes the resolved path.
            if (System.IO.File.Exists(sImgPath) == false)
                return CreatePlaceHolderDesignTimeHtml(string.Format(string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(24092), 357632019)), sImgPath));
            // Only System.ApplicationException is caught below; other exception types propagate to
            // the designer host.
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(23736), 416200024)), objConrol.UniqueID, objConrol.CssClass);
                sb.Append(string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(23676), 1560915129)));
                // Width and Height go into the markup only when they differ from Unit.Empty, the
                // value of a Unit that was never set; a Width of 120px would be formatted in, for
                // example.
                if (objConrol.Width != Unit.Empty) sb.AppendFormat(string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(23584), 1932078629)), objConrol.Width);
                if (objConrol.Height != Unit.Empty) sb.AppendFormat(string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(23484), 691430938)), objConrol.Height);
                sb.Append(string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(23316), 805362526)));
                sb.AppendFormat(string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(23344), 189178298)), sImgPath);
                // The control's Text is appended as given, between the image fragment and the
                // closing string.
                sb.Append(objConrol.Text);
                sb.Append(string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(23240), 718662074)));
                sReturnHtml = sb.ToString();
            }
            catch (System.ApplicationException ex)
            {
                // GetErrorDesignTimeHtml appends the full exception text to the placeholder.
                sErr = GetErrorDesignTimeHtml(ex);
                return sErr;
            }
            return sReturnHtml;
        }

        /// <summary>
        /// Used when the designed component is not an NButton.
        /// </summary>
        protected override string GetEmptyDesignTimeHtml()
        {
            string sErr;
            sErr = CreatePlaceHolderDesignTimeHtml(string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(24372), 1066512361)));
            return sErr;
        }

        protected override string GetErrorDesignTimeHtml(System.Exception ex)
        {
            string sErr;
            // Exception.ToString includes the exception type, message and stack trace, so the
            // placeholder can be long.
            sErr = CreatePlaceHolderDesignTimeHtml(string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(24616), 1576462273)) + ex.ToString());
            return sErr;
        }

        /// <summary>
        /// Converts the virtual path to a physical location
        /// </summary>
        public static string MapPath(string Path)
        {
            string sRootPath;
            // The empty string is what callers get if anything below throws, for example when
            // HttpContext.Current is null.
            sRootPath = string.Empty;
            try
            {
                sRootPath =
                    HttpContext.Current.Server.MapPath(string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(24940), 1678658858)))
                    + Path
                        .Replace
                        (
                            string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(24960), 429207428)),
                            string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(24980), 1880898233))
                        )
                        .Replace
                        (
                            string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(24992), 184583752)),
                            string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(25004), 1221751589))
                        );

                // This case-insensitive regex pass runs after the two literal replacements, so it
                // sees their output.
                sRootPath = Regex.Replace(sRootPath,
                    string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(25016), 1527648131)),
                    string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(25060), 271234444)),
                    RegexOptions.IgnoreCase);
                // Removes exactly one trailing character; a result of length 10 that ends with the
                // stored suffix becomes length 9.
                if (sRootPath.EndsWith(string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(25072), 1487847931))) == true)
                    sRootPath = sRootPath.Remove(sRootPath.Length - 1);
            }
            catch
            {
            }
            // If the regex step threw, sRootPath still holds the value assigned before it, not the
            // empty string.
            return sRootPath;
        }

        private string FixPath(string sImage)
        {
            string sCacheKey;
            string sMyHost;
            bool bHasHost;
            string sImageUrl;
            sCacheKey = string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(25084), 2106492043));
            // An entry is treated as present only when it is non-null and non-empty, so an empty
            // cached directory causes GetVirtWebDir to run again.
            if (HttpRuntime.Cache.Get(sCacheKey) != null)
                bHasHost = (string)HttpRuntime.Cache.Get(sCacheKey) != string.Empty;
            else
                bHasHost = false;
            if (bHasHost == false)
            {
                sMyHost = GetVirtWebDir();
                // The entry expires 10 hours after it is added, with no sliding expiration, and is
                // marked NotRemovable. Cache.Add leaves any entry already under this key in place.
                HttpRuntime.Cache.Add(sCacheKey, sMyHost,
                      null,
                      DateTime.Now.AddHours(10),
                      TimeSpan.Zero,
                      System.Web.Caching.CacheItemPriority.NotRemovable,
                      null);
            }
            // The cached directory, a stored joining string and the image path are combined, then
            // cleaned with the same replace, regex and trailing-trim sequence that MapPath uses.
            sImageUrl = (string)HttpRuntime.Cache.Get(sCacheKey)
                + string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(25220), 420963785))
                + sImage;
            sImageUrl = sImageUrl
                .Replace
                (
                    string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(25232), 1898500570)),
                    string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(25252), 1778953688))
                )
                .Replace
                (
                    string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(25264), 815351053)),
                    string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(25276), 786957037))
                );
            sImageUrl = Regex.Replace(sImageUrl,
                string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(25152), 250668971)),
                string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(25196), 1591469658)),
                RegexOptions.IgnoreCase);
            // As in MapPath, only one character is removed, even though the suffix test compares a
            // string.
            if (sImageUrl.EndsWith(string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(25208), 1783464971))) == true)
                sImageUrl = sImageUrl.Remove(sImageUrl.Length - 1);
            return sImageUrl;
        }

        private string GetVirtWebDir()
        {
            System.Web.UI.Design.IWebApplication oWebApp;
            System.Configuration.Configuration oConfig;
            System.Configuration.ConfigurationSectionGroup objSection;
            System.Web.Configuration.ProfileSection oProfile;
            string sFilePath;

            // The service lookup needs the component to be sited in a designer host; without a
            // site, Component.Site is null and this line throws.
            oWebApp = (System.Web.UI.Design.IWebApplication)Component.Site.GetService(typeof(System.Web.UI.Design.IWebApplication));
            // Passing true opens the configuration read-only.
            oConfig = oWebApp.OpenWebConfiguration(true);
            objSection = oConfig.GetSectionGroup(string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(25488), 1835453275)));
            oProfile = (System.Web.Configuration.ProfileSection)objSection.Sections[string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(25572), 321685382))];

            sFilePath = oConfig.FilePath;
            // Keeps everything before the last occurrence of the stored delimiter. If the
            // delimiter last appears at index 7, the characters at indexes 0 to 6 are kept. If the
            // delimiter is absent, LastIndexOf returns -1 and Substring throws
            // ArgumentOutOfRangeException.
            sFilePath = sFilePath.Substring(0, sFilePath.LastIndexOf(string.Intern((string)Codec.StringDecoder.Decode(StringTable.ResourceStrings.QH4fcW7Dk(25476), 2079511073))));
            return sFilePath;
        }
    }
}
