using System;
using System.Web;

namespace Oblelor.Common
{
	/// <summary>
	/// Core helper of site
	/// </summary>
	public sealed class SiteHelper
	{
		public SiteHelper () {

		}

		// (Get) Map path
		public static string MapPath()
		{
			string result = MapPath("");
			return result;
		}
		// (Get) Map path
		public static string MapPath(string Path)
		{
			string result = string.Empty;
			try
			{
				// Server.MapPath("~/") resolves against the application root, whichever page calls
				// this. Forward slashes become backslashes.
				result = HttpContext.Current.Server.MapPath("~/") + Path.Replace("/", "\\").Replace("\\", "\\");
				result = Public.Replace(result, "PATH_PATTERN_PLACEHOLDER", "PATH_REPLACEMENT_PLACEHOLDER");
				// Strip one trailing backslash so MapPath("") yields the folder with no trailing
				// separator.
				if(result.EndsWith("\\"))
				{
					result = result.Remove(result.Length -1);
				}
			}
			catch
			{
			}
			// Empty string when there is no HttpContext, Path is null, or mapping throws.
			return result;
		}




		/// <summary>
		/// (Get) Site path是否是用虚拟目录定义需要的有效路径
		/// </summary>
		public static string SitePath
		{
			get
			{
				string result = HttpContext.Current.Request.ApplicationPath;
				// The root application reports "/"; blanking it keeps SitePath + "/page" from
				// giving "//page".
				if(result.Equals("/"))
				{
					result = string.Empty;
				}
				return result;
			}
		}
		
		/// <summary>
		/// (Get) Site url
		/// </summary>
		public static string SiteUrl
		{
			get
			{
				string result = HostName + SitePath;
				result = string.Format("http://{0}", Public.Replace(result, "URL_PATTERN_PLACEHOLDER", "URL_REPLACEMENT_PLACEHOLDER"));
				return result;
			}
		}
		
		public static string HostName
		{
			get
			{
				string result = HttpContext.Current.Request.ServerVariables["HTTP_HOST"];
				return result;
			}
		}
	}
}
