/*
 * Reads URL rewrite rules from an XML file under ~/restore and keeps them in one shared instance.
 * The constructor takes each "rewrite" element under urlrewrite/rewrites and prefixes its url,
 * page and regex with SiteHelper.SitePath. It then stores name to url in Paths and a URLRewrite of
 * name, regex and page in Urls. GetSpaceUrls builds the instance on the first call and caches it
 * in a static field.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Xml;
using Oblelor.Common;

namespace Oblelor.Business
{
	/// <summary>
	/// Summary description for SpaceUrls.
	/// </summary>
	public class SpaceUrls
	{
		/// <summary>
		/// MapPath needs a current HTTP request, so construction outside one throws.
		/// </summary>
		private string _filePath = System.Web.HttpContext.Current.Server.MapPath("~/restore/url-rewrite.xml");
		private ArrayList _urls;
		private NameValueCollection _paths;

		public ArrayList Urls
		{
			get{ return _urls;}
			set{ _urls = value;}
		}

		public NameValueCollection Paths
		{
			get{ return _paths;}
			set{ _paths = value;}
		}

		public SpaceUrls()
		{
			XmlDocument doc;
			XmlNode rewriteList;

			//Create ArrayList for all the rewrite rules
			_urls = new ArrayList();

			//Initialize NameValueCollection
			_paths = new NameValueCollection();

			//Load list of rewrite rules from config file
			doc = new XmlDocument();
			doc.Load(_filePath);

			// The file must contain urlrewrite/rewrites; otherwise rewriteList is null.
			rewriteList = doc.SelectSingleNode("urlrewrite/rewrites");

			foreach(XmlNode rewriteNode in rewriteList.ChildNodes)
			{
				if(rewriteNode.NodeType != XmlNodeType.Comment && rewriteNode.Name.ToLower() == "rewrite")
				{
					XmlAttribute xName = rewriteNode.Attributes["name"];
					XmlAttribute xUrl = rewriteNode.Attributes["url"];
					XmlAttribute xPage = rewriteNode.Attributes["page"];
					XmlAttribute xRegex = rewriteNode.Attributes["regex"];

					// An element missing any of the four attributes is skipped without error.
					if(xName != null && xUrl != null && xPage != null && xRegex != null)
					{
						string url = SiteHelper.SitePath + xUrl.Value;
						string page = SiteHelper.SitePath + xPage.Value;
						string regex = SiteHelper.SitePath + xRegex.Value;

						// A repeated name is appended, not replaced, so Paths[name] returns the
						// urls joined by commas.
						_paths.Add(xName.Value, url);
						// For example, page "/item.aspx?id={token}" is stored as SitePath +
						// "/item.aspx?id={value}".
						_urls.Add(new URLRewrite(xName.Value, regex, page.Replace("{token}", "{value}")));
					}
				}
			}
		}
		public static SpaceUrls GetSpaceUrls()
		{
			if(urls == null)
			{
				lock(syncObj)
				{
					if(urls == null)
					{
						urls = new SpaceUrls();
					}
				}
			}
			return urls;
		}
		
		private static object syncObj = new object();
		/// <summary>
		/// Volatile keeps the second null check from seeing a half-built instance.
		/// </summary>
		private static volatile SpaceUrls urls = null;
	}
}
