namespace Oblelor.Controls
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Configuration;
  using System.Drawing.Design;
  using System.Text;
  using System.Text.RegularExpressions;
  using System.Web;
  using System.Web.Caching;
  using System.Web.Configuration;
  using System.Web.UI.Design;
  using Microsoft.Win32;

  /// <summary>
  /// Provides design-time support for the FlashCamera control.
  /// </summary>
  public class FlashCameraDesigner : ControlDesigner
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="FlashCameraDesigner"/> class.
    /// </summary>
    public FlashCameraDesigner()
    {
    }

    /// <summary>
    /// Renders an HTML fragment that represents this control in a container
    /// as it will appear within WebForm_s.
    /// </summary>
    /// <returns>A string that contains an HTML fragment.</returns>
    public override string GetDesignTimeHtml()
    {
      string result = string.Empty;

      try
      {
        StringBuilder text = new StringBuilder();

        text.AppendFormat("<div style=\"align:{0}; background-color:#ccccff; \">\n", this.NormalizePath("center"));
        result = text.ToString();
      }
      catch (System.ApplicationException ex)
      {
        result = this.GetErrorDesignTimeHtml(ex);
      }

      return result;
    }

    /// <summary>
    /// Creates the design-time representation of the control for use when 
    /// the actual rendering content is empty.
    /// </summary>
    /// <returns>The HTML markup to render at design time.</returns>
    protected override string GetEmptyDesignTimeHtml()
    {
      string result = base.CreatePlaceHolderDesignTimeHtml("FlashCamera");

      return result;
    }

    /// <summary>
    /// Creates the design-time representation of the control for use
    /// when the control throws an exception while generating markup.
    /// </summary>
    /// <param name="ex">The exception thrown by the control.</param>
    /// <returns>The HTML markup to render at design time.</returns>
    protected override string GetErrorDesignTimeHtml(System.Exception ex)
    {
      string result = base.CreatePlaceHolderDesignTimeHtml("FlashCamera " + ex.ToString());

      return result;
    }

    /// <summary>
    /// Normalizes the selected path.
    /// </summary>
    /// <param name="path">The path.</param>
    /// <returns>The normalized path.</returns>
    private string NormalizePath(string path)
    {
      string result;
      string key = "FLASHCAMERA_ERROR_MESSAGE";

      if ((HttpRuntime.Cache[key] == null) || ((string)HttpRuntime.Cache[key] == string.Empty))
      {
        HttpRuntime.Cache.Add(key, this.GetPath(), null, DateTime.Now.AddHours(10), TimeSpan.Zero, CacheItemPriority.NotRemovable, null);
      }

      result = (string)HttpRuntime.Cache[key] + "/" + path;
      result = result.Replace(@"\", "/").Replace("//", "/");
      result = Regex.Replace(result, "/./", "/", RegexOptions.IgnoreCase);

      if (result.EndsWith("/"))
      {
        result = result.Remove(result.Length - 1);
      }

      return result;
    }

    /// <summary>
    /// Gets the path.
    /// </summary>
    /// <returns>The current webpath.</returns>
    private string GetPath()
    {
      string result;
      IWebApplication webApplication;
      Configuration webConfig;
      System.Web.Configuration.ProfileSection profileSection;

      webApplication = (IWebApplication)((IComponent)this.Component).Site.GetService(typeof(IWebApplication));
      webConfig = webApplication.OpenWebConfiguration(true);
      ConfigurationSectionGroup configurationSectionGroup = (ConfigurationSectionGroup)webConfig.GetSectionGroup("system.web");
      profileSection = (System.Web.Configuration.ProfileSection)configurationSectionGroup.Sections.Get("profile");

      string url = webConfig.FilePath;
      url = url.Substring(0, url.LastIndexOfAny(new char[] { '/', '\\' }));
      result = url;

      return result;
    }
  } // FlashCameraDesigner
} // Oblelor.Controls
