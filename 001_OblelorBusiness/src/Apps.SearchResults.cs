/*
 * Renders one page of search results as an HTML string, reading its inputs from the current
 * request's query string and raw URL. The page index is read directly, and the type, keyword and
 * site index are parsed out of the raw URL's query part. The type picks one of three branches:
 * products, news or downloads. Each branch fetches one page of matching records through
 * DataProvider, writes a header with the encoded keyword and total count, then one entry per
 * record, then a pager built by PageHtml. An empty string comes back when the query is too short,
 * the keyword is rejected or the type matches no branch.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web;
using Oblelor.Common;
using Oblelor.AccessDataProviders;
using Oblelor.Support;

namespace Oblelor.Business
{
    public partial class Apps
    {
		/// <summary>
		/// NoInlining keeps this method in its own stack frame instead of being merged into its
		/// callers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string RenderPageHtml()
		{
			// The page index comes from a named query-string key and is passed on unchecked to the
			// data call.
			int pageIndex = GetIntQueryString(InternString(GetElementAt(ProcessMemory.LoadResourceString(84768), 1589308267)));
			int recordCount = 0;
			// The size is fixed at 10 and given to both the data call and the pager, so the
			// records fetched and the page links agree.
			int pageSize = 10;

			string rawUrl = (string)GetRawRequestUrl(GetRequest(GetHttpContext()));
			// The query is taken from just after the first occurrence of a marker. If the marker
			// is absent, the index is -1, +1 gives 0, and the whole URL is split instead.
			object query = SubstringFrom(rawUrl, IndexOfText(rawUrl, InternString(GetElementAt(ProcessMemory.LoadResourceString(100872), 435242612))) + 1);
			string[] queryParts = (string[])SplitText(query, new char[] { '&' });
			// Only the number of '&'-separated parts is checked, not which keys are present. For
			// example, "a=1&b=2" gives 2 parts and yields an empty page.
			if (queryParts.Length < 3)
			{
				return string.Empty;
			}

			string keyword = string.Empty;
			// The search type starts from a default value, so a URL that omits that key still
			// reaches one of the branches.
			string searchType = (string)InternString(GetElementAt(ProcessMemory.LoadResourceString(100812), 1699896285));
			int siteIndex = 0;

			for (int i = 0; i < queryParts.Length; i++)
			{
				// Keys are lowercased before comparison, so matching is case-insensitive. When a
				// key repeats, the last occurrence wins because each match overwrites the
				// variable.
				string[] pair = (string[])SplitText(queryParts[i], new char[] { '=' });
				if (AreStringsEqual(ToLowerCase(pair[0]), InternString(GetElementAt(ProcessMemory.LoadResourceString(100776), 1042956966))))
				{
					searchType = (string)ToLowerCase(pair[1]);
				}
				if (AreStringsEqual(ToLowerCase(pair[0]), InternString(GetElementAt(ProcessMemory.LoadResourceString(100716), 1417945977))))
				{
					keyword = (string)ToLowerCase(pair[1]);
				}
				if (AreStringsEqual(ToLowerCase(pair[0]), InternString(GetElementAt(ProcessMemory.LoadResourceString(100696), 124473252))))
				{
					// A site index that is not numeric falls back to 0 rather than failing.
					siteIndex = IsNumericValue(pair[1]) ? ParseInt(pair[1]) : 0;
				}
			}

			// Decoding happens after splitting, so an encoded '&' or '=' inside the keyword
			// survives as part of the keyword.
			keyword = (string)DecodeUrl(keyword);
			// Nothing is rendered unless IsKnownUrl accepts the decoded keyword.
			if (!IsKnownUrl(keyword))
			{
				return string.Empty;
			}

			StringBuilder resultsHtml = new StringBuilder();

			// If the type matches none of the three branches, the builder stays empty and an empty
			// string is returned.
			if (AreStringsEqual(searchType, InternString(GetElementAt(ProcessMemory.LoadResourceString(100636), 1774505395))))
			{
				// recordCount is passed by ref and filled with the total number of matches, not
				// the page length. That total feeds both the header and the pager.
				List<ProductShowInfo> products = ((DataProvider)GetDataProvider()).GetProductShowInfosByPage(pageIndex, pageSize, ref recordCount, 0, RecommendType.Normal, GoodType.All, NewType.All, keyword);
				AppendText(resultsHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(99348), 1903731321)));
				// The keyword came from the URL, so it is HTML-encoded before being written. The
				// item fields in the loop are passed as the data layer returns them.
				AppendFormatTwo(resultsHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(99928), 986806894)), HttpUtility.HtmlEncode(keyword), recordCount);

				foreach (ProductShowInfo product in products)
				{
					// Each link is built from the site URL list and the parsed site index, so the
					// same index selects the site for every entry.
					string url = (string)BuildProductShowUrl(GetSiteUrlList(), siteIndex, GetProductShowId(product));
					AppendFormatThree(resultsHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(96720), 907651428)), GetProductShowTitle(product), GetProductShowDescription(product), url);
				}

				string urlSuffix = string.Empty;
				// Unlike the query split, the suffix keeps the marker itself (there is no +1). The
				// suffix is attribute-encoded because it ends up inside pager links. It stays
				// empty when the marker is missing, so no -1 index reaches SubstringFrom.
				if (IndexOfText(rawUrl, InternString(GetElementAt(ProcessMemory.LoadResourceString(96696), 1935098965))) > -1)
				{
					urlSuffix = HttpUtility.HtmlAttributeEncode((string)SubstringFrom(rawUrl, IndexOfText(rawUrl, InternString(GetElementAt(ProcessMemory.LoadResourceString(96708), 339087084)))));
				}

				// The pager works out its pages from recordCount and pageSize. With URL rewriting
				// enabled, the old URL pattern is replaced by the new one with the request's
				// suffix appended, so page links keep the original trailing parameters.
				PageHtml pageHtml = new PageHtml();
				SetRecordCount(pageHtml, recordCount);
				SetPageSize(pageHtml, pageSize);
				SetPageDescriptionText(pageHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(96440), 632889625)));
				SetFirstPageText(pageHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(96668), 417365433)));
				SetNextPagesText(pageHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(96404), 1365168647)));
				SetPrevPagesText(pageHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(96332), 270343546)));
				SetLastPageText(pageHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(96368), 1363371331)));
				SetEnableUrlReWrite(pageHtml, true);
				SetOldUrl(pageHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(95820), 1460415688)));
				SetNewUrl(pageHtml, ConcatStrings(InternString(GetElementAt(ProcessMemory.LoadResourceString(96176), 1119666356)), urlSuffix));

				string pageContents = (string)RenderPageContents(pageHtml);
				// The rendered pager contents are wrapped in a format string before being
				// appended, followed by the closing markup.
				string pagerHtml = (string)FormatString(InternString(GetElementAt(ProcessMemory.LoadResourceString(95528), 1012664493)), pageContents);
				AppendFormatArray(resultsHtml, pagerHtml, new object[0]);
				AppendText(resultsHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(95396), 1940282215)));
			}
			else if (AreStringsEqual(searchType, InternString(GetElementAt(ProcessMemory.LoadResourceString(95360), 2113908366))))
			{
				// This mirrors the product branch. The news query takes no good-type or new-type
				// filters, and the news-specific format strings and link builder are used.
				List<NewsShowInfo> newsItems = ((DataProvider)GetDataProvider()).GetNewsShowInfosByPage(pageIndex, pageSize, ref recordCount, 0, RecommendType.Normal, keyword);
				AppendText(resultsHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(94780), 1792866565)));
				AppendFormatTwo(resultsHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(94072), 812321887)), HttpUtility.HtmlEncode(keyword), recordCount);

				foreach (NewsShowInfo news in newsItems)
				{
					string url = (string)BuildNewsShowUrl(GetSiteUrlList(), siteIndex, GetNewsShowId(news));
					AppendFormatThree(resultsHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(91444), 2007408890)), GetNewsShowTitle(news), GetNewsShowDescription(news), url);
				}

				string urlSuffix = string.Empty;
				if (IndexOfText(rawUrl, InternString(GetElementAt(ProcessMemory.LoadResourceString(91432), 499733092))) > -1)
				{
					urlSuffix = HttpUtility.HtmlAttributeEncode((string)SubstringFrom(rawUrl, IndexOfText(rawUrl, InternString(GetElementAt(ProcessMemory.LoadResourceString(91420), 1777110031)))));
				}

				PageHtml pageHtml = new PageHtml();
				SetRecordCount(pageHtml, recordCount);
				SetPageSize(pageHtml, pageSize);
				SetPageDescriptionText(pageHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(91192), 197879288)));
				SetFirstPageText(pageHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(91164), 1325123626)));
				SetNextPagesText(pageHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(91092), 1759965689)));
				SetPrevPagesText(pageHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(91128), 442068155)));
				SetLastPageText(pageHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(91056), 922996920)));
				SetEnableUrlReWrite(pageHtml, true);
				SetOldUrl(pageHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(90544), 35901611)));
				SetNewUrl(pageHtml, ConcatStrings(InternString(GetElementAt(ProcessMemory.LoadResourceString(90900), 115580921)), urlSuffix));

				string pageContents = (string)RenderPageContents(pageHtml);
				string pagerHtml = (string)FormatString(InternString(GetElementAt(ProcessMemory.LoadResourceString(90252), 267623268)), pageContents);
				AppendFormatArray(resultsHtml, pagerHtml, new object[0]);
				AppendText(resultsHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(90120), 1994478148)));
			}
			else if (AreStringsEqual(searchType, InternString(GetElementAt(ProcessMemory.LoadResourceString(90084), 441564722))))
			{
				// This is the same flow again for downloads, with download-specific resources and
				// URL building.
				List<DownShowInfo> downItems = ((DataProvider)GetDataProvider()).GetDownShowInfosByPage(pageIndex, pageSize, ref recordCount, 0, RecommendType.Normal, keyword);
				AppendText(resultsHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(88796), 785517065)));
				AppendFormatTwo(resultsHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(89376), 75955981)), HttpUtility.HtmlEncode(keyword), recordCount);

				foreach (DownShowInfo down in downItems)
				{
					string url = (string)BuildDownShowUrl(GetSiteUrlList(), siteIndex, GetDownShowId(down));
					AppendFormatThree(resultsHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(86168), 164900335)), GetDownShowTitle(down), GetDownShowDescription(down), url);
				}

				string urlSuffix = string.Empty;
				if (IndexOfText(rawUrl, InternString(GetElementAt(ProcessMemory.LoadResourceString(86156), 91837184))) > -1)
				{
					urlSuffix = HttpUtility.HtmlAttributeEncode((string)SubstringFrom(rawUrl, IndexOfText(rawUrl, InternString(GetElementAt(ProcessMemory.LoadResourceString(86144), 1357676161)))));
				}

				PageHtml pageHtml = new PageHtml();
				SetRecordCount(pageHtml, recordCount);
				SetPageSize(pageHtml, pageSize);
				SetPageDescriptionText(pageHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(85916), 1854924611)));
				SetFirstPageText(pageHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(85852), 1458897738)));
				SetNextPagesText(pageHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(85880), 52571278)));
				SetPrevPagesText(pageHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(85816), 201463847)));
				SetLastPageText(pageHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(85780), 1224540895)));
				SetEnableUrlReWrite(pageHtml, true);
				SetOldUrl(pageHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(85268), 496288969)));
				SetNewUrl(pageHtml, ConcatStrings(InternString(GetElementAt(ProcessMemory.LoadResourceString(85624), 338922180)), urlSuffix));

				string pageContents = (string)RenderPageContents(pageHtml);
				string pagerHtml = (string)FormatString(InternString(GetElementAt(ProcessMemory.LoadResourceString(84976), 1993005081)), pageContents);
				AppendFormatArray(resultsHtml, pagerHtml, new object[0]);
				AppendText(resultsHtml, InternString(GetElementAt(ProcessMemory.LoadResourceString(84844), 306595917)));
			}

			// All content, or nothing for an unknown type, has accumulated in the builder by this
			// point.
			return resultsHtml.ToString();
		}
    }
}
