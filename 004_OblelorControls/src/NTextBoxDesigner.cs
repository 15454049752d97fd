/*
 * Builds the design-time HTML preview for an NTextBox. In multi-line mode it shows a textarea with
 * stylesheet and script links from a lib folder; otherwise it shows a text input. Width, height,
 * rows, cols and size are copied only when set. Library paths are resolved against the folder that
 * holds the web application's configuration file, which is found through the designer's
 * IWebApplication service and cached in HttpRuntime.Cache for ten hours. A static MapPath helper
 * separately maps a virtual path under the CMS folder to a physical path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using System.IO;
using System.Web.Configuration;
using System.Configuration;
using Oblelor.Common;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Web.UI.Design.WebControls;
using System.Web;
using System.Text.RegularExpressions;
using System.Web.UI.HtmlControls;
namespace Oblelor.Controls
{
    public class NTextBoxDesigner : ControlDesigner
    {

        public override string GetDesignTimeHtml()
        {
            // The cast gives null when the designed component is not an NTextBox, and the empty
            // placeholder is returned instead.
            NTextBox TextBox = this.Component as NTextBox;
            string _html;

            if (TextBox == null)
            {
                return GetEmptyDesignTimeHtml();
            }

            // This path is resolved for both modes, so the configuration lookup runs even for
            // single-line boxes, but only multi-line mode needs index.html to exist and shows its
            // expected path in a red box when it does not.
            string _indexFile = MapConfigPath(@"lib\index.html");
            if (!File.Exists(_indexFile) && TextBox.TextMode == TextBoxMode.MultiLine)
            {
                return CreatePlaceHolderDesignTimeHtml(string.Format("<div Style=\"border:solid 1px red;vertical-align:middle;text-align:center;\">{0}</div>", _indexFile));
            }

            // Only ApplicationException is turned into error HTML; any other exception propagates
            // to the designer.
            try
            {
                StringBuilder _builder = new StringBuilder();

                bool isMultiLine = (TextBox.TextMode == TextBoxMode.MultiLine);
                if (isMultiLine)
                {
                    string _stylePath = MapConfigPath(@"lib\garage.css");
                    string _scriptPath = MapConfigPath(@"lib\garage.js");
                    _builder.AppendFormat("<div><link href=\"{0}\" rel=\"stylesheet\" type=\"text/css\" /><script type=\"text/javascript\" src=\"{1}\"></script>", _stylePath, _scriptPath);
                    _builder.AppendFormat("<textarea id=\"{0}\" class=\"{1}\" style=\"", TextBox.UniqueID, TextBox.CssClass);
                    // An unset Width or Height adds nothing, so a box with neither emits an empty
                    // style attribute.
                    if (TextBox.Width != Unit.Empty)
                        _builder.AppendFormat("width:{0};", TextBox.Width);
                    if (TextBox.Height != Unit.Empty)
                        _builder.AppendFormat("height:{0};", TextBox.Height);
                    _builder.Append("\"");
                    // Zero is treated as unset for Rows and Cols, so those attributes are omitted.
                    if (TextBox.Rows != 0)
                        _builder.AppendFormat(" rows=\"{0}\"", TextBox.Rows);
                    if (TextBox.Cols != 0)
                        _builder.AppendFormat(" cols=\"{0}\"", TextBox.Cols);
                    _builder.Append("></textarea></div>");
                }
                else
                {
                    _builder.AppendFormat("<div><input id=\"{0}\" class=\"{1}\" type=\"text\"", TextBox.UniqueID, TextBox.CssClass);
                    // A Size of zero likewise leaves out the size attribute.
                    if (TextBox.Size != 0)
                        _builder.AppendFormat(" size=\"{0}\"", TextBox.Size);
                    _builder.Append(" style=\"");
                    if (TextBox.Width != Unit.Empty)
                        _builder.AppendFormat("width:{0};", TextBox.Width);
                    if (TextBox.Height != Unit.Empty)
                        _builder.AppendFormat("height:{0};", TextBox.Height);
                    _builder.Append("\"");
                    _builder.Append("></input></div>");
                }
                _html = _builder.ToString();
            }
            catch (ApplicationException ex)
            {
                _html = GetErrorDesignTimeHtml(ex);
            }
            return _html;
        }

        protected override string GetEmptyDesignTimeHtml()
        {

            string _emptyHtml = CreatePlaceHolderDesignTimeHtml("<div height=\"20\" width=\"150\" Style=\"border:solid 1px red;vertical-align:middle;text-align:center;\">");

            return _emptyHtml;
        }


        protected override string GetErrorDesignTimeHtml(Exception ex)
        {
            // The full exception text, including the stack trace, is placed inside the placeholder
            // so it is visible on the design surface.
            string _emptyHtml = CreatePlaceHolderDesignTimeHtml("<div height=\"=20\" width=\"=150\" Style=\"border:solid 1px red;vertical-align:middle;text-align:center;\">" + ex.ToString());

            return _emptyHtml;
        }

        public static string MapPath(string Path)
        {
            string mapsPath = string.Empty;

            try
            {
                // For example, "~/img/a.gif" becomes "\img\a.gif" and is appended to the physical
                // path of \CMS, such as "C:\site\CMS\img\a.gif".
                mapsPath = HttpContext.Current.Server.MapPath(@"\CMS") + Path.Replace("/", @"\").Replace("~", string.Empty);
                // Collapses runs of backslashes left by the concatenation; the next step trims a
                // trailing one.
                mapsPath = Regex.Replace(mapsPath, @"\\{2,}", @"\", RegexOptions.IgnoreCase);
                if (mapsPath.EndsWith(@"\"))
                {
                    mapsPath = mapsPath.Remove(mapsPath.Length - 1);
                }
            }
            catch { }
            // Any failure, such as having no current HttpContext, leaves the result as an empty
            // string.
            return mapsPath;

        }


        /// <summary>
        /// Joins the cached configuration folder with fileName. For example, "C:\site" and
        /// "./lib/x.js" give "C:\site\.\lib\x.js", which becomes "C:\site\lib\x.js" after the slash
        /// and "\.\" replacements.
        /// </summary>
        private string MapConfigPath(string fileName)
        {
            string _cacheKey = "NTBControlConfigPath";
            // The cached folder is shared by every designer instance in the process and expires
            // ten hours after it is added.
            if (HttpRuntime.Cache[_cacheKey] == null || (string)HttpRuntime.Cache[_cacheKey] == string.Empty)
            {
                HttpRuntime.Cache.Add(_cacheKey, GetConfigSectionPath(), null, DateTime.Now.AddHours(10), TimeSpan.Zero, System.Web.Caching.CacheItemPriority.NotRemovable, null);
            }

            string _path = (string)HttpRuntime.Cache[_cacheKey] + @"\" + fileName;
            _path = _path.Replace("/", @"\").Replace(@"\.\", @"\");
            _path = Regex.Replace(_path, @"\\{2,}", @"\", RegexOptions.IgnoreCase);
            if (_path.EndsWith(@"\"))
            {
                _path = _path.Remove(_path.Length - 1);
            }
            return _path;
        }

        #region AspnetConfigFile

        /// <summary>
        ///        /// 获得配置文件, 只能在vs设计环境下调用 
        /// </summary>
        /// <returns></returns>
        private string GetConfigSectionPath()
        {

            IWebApplication _app;
            // This requires the component to be sited in a designer that offers IWebApplication.
            _app = (System.Web.UI.Design.IWebApplication)((System.IServiceProvider)this.Component.Site).GetService(typeof(System.Web.UI.Design.IWebApplication));
            System.Configuration.Configuration _config =
                 (System.Configuration.Configuration)_app.OpenWebConfiguration(true);
            ConfigurationSectionGroup group = _config.GetSectionGroup("system.web");
            System.Web.Configuration.AnonymousIdentificationSection _profile = (System.Web.Configuration.AnonymousIdentificationSection)group.Sections.Get("anonymousIdentification");
            string path;

            path = _config.FilePath;
            // Cuts the file name from the configuration path to return its directory without a
            // trailing backslash.
            return path.Substring(0, path.LastIndexOf(@"\"));
        }

        #endregion
    }
}
