/*
 * Holds site-wide settings as plain get/set properties over private fields, with no validation or
 * derived values, so each property returns exactly what was last assigned. It implements
 * IConfigInfo and is marked Serializable, so it can be passed anywhere that interface is expected.
 */
using System;

namespace Oblelor.Common.Config
{
	/// <summary>
	/// SiteBaseConfigI的摘要说明。
	/// </summary>
	[Serializable]
	public class SiteBaseConfigInfo : IConfigInfo
	{
		/// <summary>
		/// The setter stores the value as given, so null or empty paths are kept unchanged.
		/// </summary>
		public string BigPhotoPath
		{
			set
			{
				this.bigPhotoPath = value;
			}
			get
			{
				return bigPhotoPath;
			}
		}
		/// <summary>
		/// Width and height are plain ints with no range check: unset they read 0, and negative
		/// values are accepted.
		/// </summary>
		public int BigPhotoWidth
		{
			set
			{
				this.bigPhotoWidth = value;
			}
			get
			{
				return bigPhotoWidth;
			}
		}
		public int BigPhotoHeight
		{
			set
			{
				this.bigPhotoHeight = value;
			}
			get
			{
				return bigPhotoHeight;
			}
		}
		public string SmallPhotoPath
		{
			set
			{
				this.smallPhotoPath = value;
			}
			get
			{
				return smallPhotoPath;
			}
		}
		public int SmallPhotoWidth
		{
			set
			{
				this.smallPhotoWidth = value;
			}
			get
			{
				return smallPhotoWidth;
			}
		}
		public int SmallPhotoHeight
		{
			set
			{
				this.smallPhotoHeight = value;
			}
			get
			{
				return smallPhotoHeight;
			}
		}
		/// <summary>
		/// The extension list is a single string whose format (separator, leading dot) is not
		/// checked here, so whatever code reads it decides how it is parsed.
		/// </summary>
		public string AllowPhotoExt
		{
			set
			{
				allowPhotoExt = value;
			}
			get
			{
				return allowPhotoExt;
			}
		}
		public string AllowFileExt
		{
			set
			{
				this.allowFileExt = value;
			}
			get
			{
				return allowFileExt;
			}
		}
		public string FilePath
		{
			set
			{
				this.filePath = value;
			}
			get
			{
				return filePath;
			}
		}
		public string TemplatePath
		{
			set
			{
				this.templatePath = value;
			}
			get
			{
				return templatePath;
			}
		}
		public string SiteName
		{
			set
			{
				this.siteName = value;
			}
			get
			{
				return siteName;
			}
		}
		public string Title
		{
			set
			{
				this.title = value;
			}
			get
			{
				return title;
			}
		}
		public string Keyword
		{
			set
			{
				this.keyword = value;
			}
			get
			{
				return keyword;
			}
		}
		public string Description
		{
			set
			{
				this.description = value;
			}
			get
			{
				return description;
			}
		}
		/// <summary>
		/// Host values are stored verbatim: nothing here adds or strips a scheme or trailing slash.
		/// </summary>
		public string DemoHost
		{
			set
			{
				this.demoHost = value;
			}
			get
			{
				return demoHost;
			}
		}
		public string UserHost
		{
			set
			{
				this.userHost = value;
			}
			get
			{
				return userHost;
			}
		}
		

		/// <summary>
		/// Backing fields keep their default values until set: null for strings, 0 for ints.
		/// </summary>
		string bigPhotoPath;
		int bigPhotoWidth;
		int bigPhotoHeight;
		string smallPhotoPath;
		int smallPhotoWidth;
		int smallPhotoHeight;
		string allowPhotoExt;
		string allowFileExt;
		string filePath;
		string templatePath;
		string siteName;
		string title;
		string keyword;
		string description;
		string demoHost;
		string userHost;
	}
}
