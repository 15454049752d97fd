/*
 * Builds the HTML and style text for two page parts: a news display and a free HTML area. Each
 * method builds inner markup, then places it in a template together with a code generated from the
 * part name, the part's text style id and the part name. Both methods return their results through
 * the ref parameters `html` and `style`, and the incoming values are overwritten.
 */
using System.Text;

using Oblelor.Common;
using Oblelor.Support;

namespace Oblelor.Business {
	/// <summary>
	///	前台生成HTML组合
	/// </summary>
	public partial class AppPartHtml {
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void GetPartNewsShowHtml(string partName, PartNewsShowInfo ppInfo, ref string html, ref string style) {
			// The news id comes from the request query, read under a key taken from the resource
			// table.
			int newsId = GetQueryInt(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(178748), 1621503690)));

			NewsShowInfo newsInfo = (NewsShowInfo)GetNewsShowInfoById(GetDatabaseProvider(), newsId);
			// When no item is found for the id, the top news item is used instead.
			if (newsInfo == null)
				newsInfo = (NewsShowInfo)GetTopNewsShowInfo(GetDatabaseProvider());

			string bgColor = (string)BuildBackgroundColorStyle(NewsShowTableBgColor(ppInfo));
			string bgImage = (string)BuildBackgroundStyle(NewsShowTableBgImg(ppInfo));

			// If both lookups return null, the title, content and time all become empty strings,
			// so the part still renders.
			object titleValue = (newsInfo != null) ? GetNewsTitle(newsInfo) : string.Empty;
			string title = (string)titleValue;
			object contentValue = (newsInfo != null) ? NewsShowContent(newsInfo) : string.Empty;
			string content = (string)contentValue;
			string addTime = (newsInfo != null) ? (string)FormatNewsDateTime(1, GetNewsAddTime(newsInfo)) : string.Empty;

			// The fragments are concatenated in order: the table opening with background colour
			// and image, then the title, the add time, the content and the closing text.
			StringBuilder sb = new StringBuilder();
			AppendFormattedPair(sb, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(181048), 685137243)), bgColor, bgImage);
			AppendFormattedOne(sb, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(179944), 1319496612)), title);
			AppendFormattedOne(sb, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(180444), 1688506819)), addTime);
			AppendFormattedOne(sb, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(179572), 50870231)), content);
			AppendText(sb, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(179504), 1526223457)));
			html = sb.ToString();

			string code = (string)GenerateRandomCode(partName);
			object template = InternString(GetIndexedValue(ProcessMemory.LoadResourceString(178768), 395498920));
			object[] args = new object[5];
			args[0] = code;
			args[1] = html;
			args[2] = NewsShowTextStyleId(ppInfo);
			args[3] = partName;
			args[4] = InternString(GetIndexedValue(ProcessMemory.LoadResourceString(179436), 2107524681));
			// The template must place its slots in the same order as `args`. Slot 1 receives the
			// inner markup built above.
			html = (string)FormatWithArray(template, args);

			TextStyleInfo txtStyle = (TextStyleInfo)LoadTextStyleInfo(GetDatabaseProvider(), NewsShowTextStyleId(ppInfo));
			// The style comes from the same text style id that was passed into the template as
			// `args[2]`.
			style = (string)GetTextStyleForPart(txtStyle);
		}

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void GetPartHtmlAreaHtml(string partName, Oblelor.Common.PartHtmlAreaInfo ppInfo, ref string html, ref string style) {
			// The stored content is decoded first and becomes the inner markup for the template.
			html = (string)DecodeHtmlJson(HtmlAreaContent(ppInfo));
			string code = (string)GenerateRandomCode(partName);

			StringBuilder sb = new StringBuilder();
			// When scrolling is off, `sb` stays empty, so `args[2]` is an empty string.
			if (HtmlAreaEnableScroll(ppInfo)) {
				AppendText(sb, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(183372), 763932980)));
				AppendFormattedOne(sb, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(183488), 1003133385)), HtmlAreaScrollType(ppInfo));
				AppendFormattedOne(sb, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(183628), 79560098)), HtmlAreaScrollArrow(ppInfo));
				AppendFormattedOne(sb, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(183068), 618721967)), HtmlAreaScrollWidth(ppInfo));
				AppendFormattedOne(sb, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(183216), 435602482)), HtmlAreaScrollHeight(ppInfo));
				AppendFormattedOne(sb, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(182532), 2092107505)), HtmlAreaScrollDistance(ppInfo));
				// The width and height are written a second time here, as a pair, after their
				// single entries above.
				AppendFormattedPair(sb, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(182672), 736325304)), HtmlAreaScrollWidth(ppInfo), HtmlAreaScrollHeight(ppInfo));
			}

			object template = InternString(GetIndexedValue(ProcessMemory.LoadResourceString(181764), 2022491567));
			object[] args = new object[6];
			args[0] = code;
			args[1] = html;
			args[2] = sb.ToString();
			args[3] = HtmlAreaTextStyleId(ppInfo);
			args[4] = partName;
			args[5] = InternString(GetIndexedValue(ProcessMemory.LoadResourceString(182464), 571919969));
			// This template takes six slots, while the news template takes five. The extra slot 2
			// holds the scroll settings.
			html = (string)FormatWithArray(template, args);

			TextStyleInfo txtStyle = (TextStyleInfo)LoadTextStyleInfo(GetDatabaseProvider(), HtmlAreaTextStyleId(ppInfo));
			style = (string)GetTextStyleForPart(txtStyle);
		}
	}
}
