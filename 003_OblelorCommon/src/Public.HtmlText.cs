/*
 * Rewrites user text for HTML output. The filters strip object tag attributes, script blocks,
 * javascript: prefixes and on-event attributes, and CreateUrls turns plain URLs into links. Other
 * methods wrap HttpUtility encoding and convert strings to and from a numeric form. FilterUnsafe
 * chains four filters in a fixed order. Encode and Decode are a matched pair built on Base64 and a
 * position-based offset.
 */
using System.Data;
using System.Data.SqlClient;
using System.Web.SessionState;
using System.Web;
using System.Text;
using System.Web.UI;
using System;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Management;

namespace Oblelor.Common
{
	public sealed partial class Public
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string FilterObject(string content)
		{
			string result;

			// The lookbehind keeps "<object" and the lookahead keeps ">", so only the text between
			// them is removed: "<object data=x>" becomes "<object>".
			string pattern = ("(?<=(<object[^>]*))(.[^>]*)(?=(>))");
			string newValue = (string.Empty);
			result = Regex.Replace(content, pattern, newValue, RegexOptions.IgnoreCase);

			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string FilterScript(string content)
		{
			string result;
			if (content != null && "" != content)
			{
				// Singleline lets '.' cross line breaks, so a script block spread over several
				// lines is removed from its opening tag to the first closing tag.
				content = Regex.Replace(content, ("<script(?:(?!</script>).)*</script>"), string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);

				// Removes only the word javascript inside a tag attribute when a colon follows:
				// href="javascript:f()" becomes href=":f()".
				string pattern = ("(?<=(<[^>]+=[ \"\']?))javascript(?=:([^>]+)?>)");
				string newValue = (string.Empty);
				content = Regex.Replace(content, pattern, newValue, RegexOptions.IgnoreCase);

				// Removes from the first on-attribute to the end of the tag, later attributes
				// included: "<img src=a onerror=x>" becomes "<img src=a >".
				pattern = ("(?<=(<[^>]+[ ]+))(?<attr>on[a-zA-Z]{3,16}[ ]?=[^>]*)(?=>)");
				newValue = (string.Empty);
				result = Regex.Replace(content, pattern, newValue, RegexOptions.IgnoreCase);
			}
			else
			{
				result = content;
			}

			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string CreateUrls(string text)
		{
			string result;
			string pattern = ("(\\w*://[^ \r\n]*)");
			MatchCollection mc = Regex.Matches(text, pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
			// Works from the last match back to the first, so the Index of each earlier match
			// stays valid after an insertion makes the text longer.
			for (int i = mc.Count - 1; i >= 0; i--)
			{
				Match m = mc[i];
				text = text.Substring(0, m.Index) + ("<a href=\"" + m.ToString().Replace("\"", "&quot;") + "\" target=\"_blank\">" + m.ToString() + "</a>") + text.Substring(m.Index + m.Length);
			}
			result = text;

			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string FilterUnsafe(string text)
		{
			string result;
			text = CodeFilter(text);
			text = OnFilter(text);
			text = TagFilter(text);
			text = UrlFilter(text);
			result = text;

			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string HtmlEncode(string text)
		{
			string result = HttpUtility.HtmlEncode(text);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string HtmlDecode(string text)
		{
			string result = HttpUtility.HtmlDecode(text);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string Decode(string str)
		{
			string result = string.Empty;
			// Null input throws on Trim.
			if (str.Trim() != string.Empty)
			{
				string[] values = str.Split('E');
				int k = values.Length - 1;

				byte[] validateCode = new byte[k];
				for (int j = 0; j < values.Length - 1; j++)
				{
					// Undoes Encode's offset: each number minus the part count k and its position
					// j gives back the byte. The trailing "E" leaves an empty last part, which the
					// loop skips. For example, "93E86E67E68E" gives k = 4 and the bytes 89, 81,
					// 61, 61, which are "YQ==", which decodes to "a".
					int coder = Convert.ToInt32(values[j]) - k - j;
					validateCode[j] = (byte)coder;
				}

				result = System.Text.Encoding.Default.GetString(validateCode);
				result = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(result));
			}

			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string Encode(string str)
		{
			string result;
			str = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(str));
			result = string.Empty;

			if (str.Trim() != string.Empty)
			{
				int length = str.Length;
				byte[] bytes = System.Text.Encoding.Default.GetBytes(str);
				for (int i = 0; i < bytes.Length; i++)
				{
					// Adds the Base64 length and the byte's position to each byte. For example,
					// "a" becomes "YQ==" (length 4), so 'Y' (89) becomes 93, 'Q' (81) becomes 86,
					// and the two '=' (61) become 67 and 68, giving "93E86E67E68E".
					result = result + Convert.ToString(Convert.ToInt32(bytes[i]) + length + i) + ("E");
				}
			}

			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetDivProgressHTML(bool displayShow)
		{
			string result;
			string display = string.Empty;
			// With displayShow false the div is written hidden. Its image path is relative to the
			// page, while the success div uses a path from the site root.
			if (!displayShow)
			{
				display = display + "display:none;";
			}
			result = "" + "<div style=\"" + display + " background-repeat: no-repeat;background-position: center center;text-align:center; padding:25px; background-image:url(Common/progress.gif); \"></div>";

			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetDivSuccessHTML()
		{
			string result;
			result = "<div style=\"" + "background-repeat:no-repeat;background-position:center center;text-align:center; padding:25px;background-image:url(/Common/success.gif); \"></div>";

			return result;
		}
	}
}
