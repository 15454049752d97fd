/*
 * Builds the HTML and text style for a search box part and an ads part from their settings
 * objects. Each method fills format templates loaded from resources and wraps the result with an
 * id from GenerateRandomCode. It then loads the part's text style through GetDatabaseProvider and
 * renders it with GetTextStyleForPart. Results go back through the two ref parameters.
 */
using System.Text;
using System.Runtime.CompilerServices;

using Oblelor.Common;
using Oblelor.Support;

namespace Oblelor.Business
{
	public partial class AppPartHtml
	{
		/// <summary>
		/// Builds the search part's markup and text style. On normal completion it overwrites both
		/// html and style, whatever the caller passed in.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetPartSearchHtml(string partName, PartSearchInfo psInfo, ref string html, ref string style)
		{
			StringBuilder sb = new StringBuilder();

			// The opening template receives the search results page address, which is resolved
			// from the site URLs for PageType.SearchResult.
			sb.AppendFormat((string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(213428), 1129861882)), ShowPageByType2(LoadSiteUrls(), PageType.SearchResult));

			string borderStyle = (string)BuildBorderStyle(SearchTableBorderColor(psInfo));
			string widthStyle = (string)BuildWidthStyle(SearchTableWidth(psInfo));
			string heightStyle = (string)BuildHeightStyle(SearchCellHeight(psInfo));

			// The textbox width rule is built only when a width is set. An empty width leaves
			// textboxStyle empty, so its template slots render nothing.
			string textboxStyle = string.Empty;
			if ((string)SearchTextboxWidth(psInfo) != string.Empty)
			{
				textboxStyle = string.Format((string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(213280), 1856637445)), SearchTextboxWidth(psInfo));
			}

			sb.AppendFormat((string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(212692), 1174116654)), borderStyle, widthStyle);

			// The link list starts from a template that carries the textbox style. It then gains
			// one entry, with its title and page id, for each enabled product, news and Down flag,
			// in that fixed order. A trailing fragment closes it.
			string links = string.Format((string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(212320), 716779370)), textboxStyle);
			if (SearchShowProduct(psInfo))
			{
				links += string.Format((string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(211956), 265018627)), SearchProductTitle(psInfo), SearchProductPageId(psInfo));
			}
			if (SearchShowNews(psInfo))
			{
				links += string.Format((string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(211616), 209547952)), SearchNewsTitle(psInfo), SearchNewsPageId(psInfo));
			}
			if (SearchShowDown(psInfo))
			{
				links += string.Format((string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(211276), 711612119)), SearchDownTitle(psInfo), SearchDownPageId(psInfo));
			}
			links += (string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(211200), 1805713596));

			// A display type of 2 picks one layout template. Any other value, zero included, falls
			// back to the other. Both templates take the same three arguments.
			if (SearchDisplayType(psInfo) == 2)
			{
				sb.AppendFormat((string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(209972), 1757064101)), heightStyle, textboxStyle, links);
			}
			else
			{
				sb.AppendFormat((string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(208208), 1265974724)), heightStyle, textboxStyle, links);
			}

			sb.Append((string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(208084), 2064047436)));

			string partId = (string)GenerateRandomCode(partName);
			html = string.Format((string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(207364), 740483986)),
				partId, sb.ToString(), SearchTextStyleId(psInfo), partName,
				(string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(208032), 1184404786)));

			// The style is looked up by the same text style id that was written into the markup,
			// so both outputs refer to one style.
			TextStyleInfo si = (TextStyleInfo)LoadTextStyleInfo(GetDatabaseProvider(), SearchTextStyleId(psInfo));

			style = (string)GetTextStyleForPart(si);
		}

		/// <summary>
		/// Builds the ads block's markup and its text style. Both ref values are always assigned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetPartAdsHtml(string partName, PartAdsInfo paInfo, ref string html, ref string style)
		{
			// The stored content is decoded and then inserted into the markup as-is.
			string content = (string)DecodeHtmlJson(AdsContent(paInfo));

			// Width, height, background and border all follow one pattern: an empty setting yields
			// an empty string, and otherwise its own template is filled.
			string widthStyle = string.Empty;
			if ((string)AdsWidth(paInfo) != string.Empty)
			{
				widthStyle = string.Format((string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(215608), 2134277146)), AdsWidth(paInfo));
			}

			string heightStyle = string.Empty;
			if ((string)AdsHeight(paInfo) != string.Empty)
			{
				heightStyle = string.Format((string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(215516), 618058699)), AdsHeight(paInfo));
			}

			string bgStyle = string.Empty;
			if ((string)AdsBgColor(paInfo) != string.Empty)
			{
				bgStyle = string.Format((string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(215344), 494227772)), AdsBgColor(paInfo));
			}

			string borderStyle = string.Empty;
			if ((string)AdsBorderColor(paInfo) != string.Empty)
			{
				borderStyle = string.Format((string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(215172), 231844715)), AdsBorderColor(paInfo));
			}

			// The float type, position type and coordinates are always inserted, even when all
			// four optional rules are empty.
			string positionStyle = string.Format((string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(214424), 639420201)),
				widthStyle, heightStyle, bgStyle, borderStyle,
				AdsFloatType(paInfo), AdsPositionType(paInfo), AdsXPos(paInfo), AdsYPos(paInfo));

			string partId = (string)GenerateRandomCode(partName);
			// Unlike the search part, this template takes a sixth argument, the combined position
			// style.
			html = string.Format((string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(213696), 583530519)),
				partId, content, AdsTextStyleId(paInfo), partName,
				(string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(214396), 202973837)),
				positionStyle);

			TextStyleInfo si = (TextStyleInfo)LoadTextStyleInfo(GetDatabaseProvider(), AdsTextStyleId(paInfo));
			style = (string)GetTextStyleForPart(si);
		}
	}
}
