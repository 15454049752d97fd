/*
 * Holds one rewrite rule built by SpaceUrls: its name, the regex prefixed with the site path, and
 * the page template with a {value} placeholder.
 */
namespace Oblelor.Business
{
	/// <summary>
	/// Summary description for URLRewrite.
	/// </summary>
	public class URLRewrite
	{
		private string _name;
		private string _pattern;
		private string _page;

		public string Name
		{
			get{ return _name;}
			set{ _name = value;}
		}

		public string Pattern
		{
			get{ return _pattern;}
			set{ _pattern = value;}
		}

		public string Page
		{
			get{ return _page;}
			set{ _page = value;}
		}

		public URLRewrite(string name, string pattern, string page)
		{
			_name = name;
			_pattern = pattern;
			_page = page;
		}
	}
}
