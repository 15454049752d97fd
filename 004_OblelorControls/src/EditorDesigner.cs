/*
 * Builds the design-time preview of the Editor control in the visual designer. GetDesignTimeHtml
 * resolves the control's SkinPath against the folder that holds the web application's
 * configuration file. If that file exists, it renders an iframe pointing at it, sized to the
 * control; otherwise it renders placeholder HTML. PreSetFilePath gets the folder from
 * AssemblyVersion through the designer's IWebApplication service and keeps it in HttpRuntime.Cache
 * under a fixed key, so later calls skip the configuration lookup. ActionLists adds a smart-tag
 * action list for the component.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;
using System.IO;
using System.Web.UI.Design;
using System.ComponentModel.Design;

namespace Oblelor.Controls
{
    public class EditorDesigner : ControlDesigner
    {
            
		public EditorDesigner()
		{
		}

        public override string GetDesignTimeHtml()
        {
            // The cast with 'as' gives null when the component is not an Editor, and that case
            // falls through to the empty placeholder at the end.
            Editor DesignEditor = Component as Editor;
            string Content = null;

            if (DesignEditor != null)
            {
                // The check is on the physical file path built by PreSetFilePath, so a SkinPath
                // that does not resolve under the configuration folder gets the placeholder
                // branch.
                if (File.Exists(string.Format("{0}", PreSetFilePath(DesignEditor.SkinPath))))
                {
                    try
                    {
                        // Any failure while building the markup is wrapped in an
                        // ApplicationException, so the outer catch can turn it into error HTML
                        // instead of letting the exception reach the designer.
                        try
                        {
                            System.Text.StringBuilder s = new System.Text.StringBuilder();
                            // Full, Simple, Normal and AutoSites all produce the same iframe
                            // markup; any other EditorType value leaves the builder empty, so
                            // Content becomes an empty string.
                            if (DesignEditor.EditorType == EditorType.Full)
                            {
                                s.AppendFormat("", PreSetFilePath(DesignEditor.SkinPath));
                                // Argument {0} appears twice, so src and mce_src both get the
                                // resolved path; Width and Height are inserted in their string
                                // form.
                                s.AppendFormat("<iframe class=\"dialoginput\" src=\"{0}\" scrolling=\"no\" frameborder=\"0\" width=\"{1}\" height=\"{2}\" mce_src=\"{0}\"></iframe>"
                                    , PreSetFilePath(DesignEditor.SkinPath)
                                    , DesignEditor.Width
                                    , DesignEditor.Height
                                    );
                                Content = s.ToString();
                            }
                            else if (DesignEditor.EditorType == EditorType.Simple)
                            {
                                s.AppendFormat("", PreSetFilePath(DesignEditor.SkinPath));
                                s.AppendFormat("<iframe class=\"dialoginput\" src=\"{0}\" scrolling=\"no\" frameborder=\"0\" width=\"{1}\" height=\"{2}\" mce_src=\"{0}\"></iframe>"
                                    , PreSetFilePath(DesignEditor.SkinPath)
                                    , DesignEditor.Width
                                    , DesignEditor.Height
                                    );
                                Content = s.ToString();
                            }
                            else if (DesignEditor.EditorType == EditorType.Normal)
                            {
                                s.AppendFormat("", PreSetFilePath(DesignEditor.SkinPath));
                                s.AppendFormat("<iframe class=\"dialoginput\" src=\"{0}\" scrolling=\"no\" frameborder=\"0\" width=\"{1}\" height=\"{2}\" mce_src=\"{0}\"></iframe>"
                                    , PreSetFilePath(DesignEditor.SkinPath)
                                    , DesignEditor.Width
                                    , DesignEditor.Height
                                    );
                                Content = s.ToString();
                            }
                            else if (DesignEditor.EditorType == EditorType.AutoSites)
                            {
                                s.AppendFormat("", PreSetFilePath(DesignEditor.SkinPath));
                                s.AppendFormat("<iframe class=\"dialoginput\" src=\"{0}\" scrolling=\"no\" frameborder=\"0\" width=\"{1}\" height=\"{2}\" mce_src=\"{0}\"></iframe>"
                                    , PreSetFilePath(DesignEditor.SkinPath)
                                    , DesignEditor.Width
                                    , DesignEditor.Height
                                    );
                                Content = s.ToString();
                            }
                            else
                            {
                                Content = s.ToString();
                            }
                        }
                        catch (Exception ex)
                        {
                            throw new ApplicationException("", ex);
                        }
                    }
                    catch (ApplicationException ex)
                    {
                        Content = GetErrorDesignTimeHtml(ex);
                    }
                }
                else
                {
                    // The placeholder shows the resolved path that was not found, so the designer
                    // user can see where the skin file was expected.
                    Content = CreatePlaceHolderDesignTimeHtml(string.Format("{0}", PreSetFilePath(DesignEditor.SkinPath)));
                }
            }
            else
            {
                Content = GetEmptyDesignTimeHtml();
            }
            return Content;
        }

        protected override string GetEmptyDesignTimeHtml()
        {
            string Content = CreatePlaceHolderDesignTimeHtml("Editor");
            return Content;
        }

        protected override string GetErrorDesignTimeHtml(Exception ex)
        {
            string Content = CreatePlaceHolderDesignTimeHtml("Editor" + ex.ToString());
            return Content;
        }

        /// <summary>
        /// Joins the physical site root of the current HttpContext with Path and converts it to
        /// backslashes. For example, with root "C:\site\" and Path "/skins/a/", the join gives
        /// "C:\site\\skins\a\", the regex collapses the doubled backslash, and the trailing one is
        /// trimmed, giving "C:\site\skins\a". Any exception, such as no current context, is
        /// swallowed, and an empty string is returned.
        /// </summary>
        public static string MapPath(string Path)
        {
            string Result = string.Empty;
            try
            {
                Result = System.Web.HttpContext.Current.Server.MapPath("/") + Path.Replace("/", @"\").Replace(@"\\", @"\");
                Result = System.Text.RegularExpressions.Regex.Replace(Result, @"\\\\", @"\", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (Result.EndsWith(@"\"))
                {
                    Result = Result.Remove(Result.Length - 1);
                }
            }
            catch
            { }
            return Result;
        }

        private string PreSetFilePath(string VirtualPath)
        {
            string CacheKey = "EditorDesigner.WebConfigFolder";
            string Content = string.Empty;

            // A cached empty string counts as missing. The entry expires ten hours after it is
            // added, with no sliding expiration.
            if (System.Web.HttpRuntime.Cache[CacheKey] == null || (string)System.Web.HttpRuntime.Cache[CacheKey] == string.Empty)
            {
                System.Web.HttpRuntime.Cache.Add(CacheKey, AssemblyVersion(), null
                                                            , System.DateTime.Now.AddHours(10d), System.TimeSpan.Zero
                                                            , System.Web.Caching.CacheItemPriority.NotRemovable, null);
            }

            // For example, folder "C:\site" and SkinPath "/skins/full.htm" give
            // "C:\site\/skins/full.htm". The next line turns this into "C:\site\\skins\full.htm"
            // and then into "C:\site\skins\full.htm".
            Content = (string)System.Web.HttpRuntime.Cache[CacheKey] + @"\" + VirtualPath;
            Content = Content.Replace("/", @"\").Replace(@"\\", @"\");
            Content = System.Text.RegularExpressions.Regex.Replace(Content, @"\\\\", @"\", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // Trimming the trailing separator means a SkinPath ending in "/" yields a directory
            // path without a final backslash.
            if (Content.EndsWith(@"\"))
            {
                Content = Content.Remove(Content.Length - 1);
            }
            return Content;
        }

        /// <summary>
        /// Returns the directory of the web configuration file opened through the designer's
        /// IWebApplication service, taking everything before the last backslash of its FilePath;
        /// for example, "C:\site\web.config" gives "C:\site". It needs Component.Site to be set,
        /// since the service comes from the site.
        /// </summary>
        private string AssemblyVersion()
        {
            System.Web.UI.Design.IWebApplication WebApplication;
            WebApplication = (System.Web.UI.Design.IWebApplication)this.Component.Site.GetService(typeof(IWebApplication));
            System.Configuration.Configuration Conf = WebApplication.OpenWebConfiguration(true);
            System.Configuration.ConfigurationSectionGroup SectionGroup = Conf.GetSectionGroup("system.web");
            System.Web.Configuration.ProfileSection SectionProfile = SectionGroup.Sections["profile"] as System.Web.Configuration.ProfileSection;
            string path = Conf.FilePath;
            return path.Substring(0, path.LastIndexOf(@"\") );
        }

        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // A new collection holding one EditorActionList bound to this component is built
                // every time the property is read.
                DesignerActionListCollection Result = null;
                if (Result == null)
                {
                    Result = new DesignerActionListCollection();
                    Result.Add(new EditorActionList(this.Component));
                }

                return Result;
            }
        }
    }
}
