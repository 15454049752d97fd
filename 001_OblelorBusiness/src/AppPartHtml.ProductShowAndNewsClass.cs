/*
 * Renders two page parts as HTML fragments plus a style string, both returned through ref
 * parameters. Each method reads its part's settings object, fetches data through the database
 * provider, and builds markup from format templates loaded via ProcessMemory.LoadResourceString.
 * The body is then placed into an outer template along with a code generated from the part name,
 * the part's text style id and the part name. The style output comes last, from the text style
 * record matched to that same id.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using Oblelor.Common;
using Oblelor.AccessDataProviders;
using Oblelor.Support;

namespace Oblelor.Business
{
    public partial class AppPartHtml
    {
		#region partproductshow
		/// <summary>
		/// 获取商品展示的分析输出
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetPartProductShowHtml(string partName, PartProductShowInfo ppInfo, ref String html, ref String style)
		{
			// The product id is read through GetQueryInt using a loaded key string, and it is used
			// only for the lookup below.
			int productId = GetQueryInt(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(158272), 1485669037)));

			ProductShowInfo product = (ProductShowInfo)GetProductShowById(GetDatabaseProvider(), productId);
			// When no product matches the id, the top product show is used instead. If that is
			// also null, title and content become empty strings and the buy block is skipped.
			if (product == null)
			{
				product = (ProductShowInfo)GetTopProductShows(GetDatabaseProvider());
			}

			// These styles come from the part settings rather than the product, so they are
			// emitted even when there is no product.
			string bgColorStyle = (string)BuildBackgroundColorStyle(GetProductTableBgColor(ppInfo));
			string borderStyle = (string)BuildBorderStyle(GetProductTableBorderColor(ppInfo));
			string bgImageStyle = (string)BuildBackgroundStyle(GetTableBgImage(ppInfo));
			string title = product != null ? (string)GetProductTitle(product) : string.Empty;
			string content = product != null ? (string)GetProductContent(product) : string.Empty;

			StringBuilder sb = new StringBuilder();
			// The styles are passed as color, image, border, which differs from the order they are
			// declared above; the template's three placeholders receive them in this order.
			AppendFormattedThree(sb, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(161988), 2003729061)), bgColorStyle, bgImageStyle, borderStyle);
			AppendFormattedOne(sb, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(162736), 83593947)), title);

			bool buyEnabled = IsProductBuyEnabled(ppInfo);
			// The purchase markup needs both the part's buy flag and a product, because it reads
			// the price, id and title from the product.
			if (buyEnabled && product != null)
			{
				double price = GetProductPrice(product);
				AppendFormattedText(sb, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(159876), 1377587534)), new object[]
				{
					price.ToString((string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(161944), 69369521))),
					GetProductId(product),
					GetProductTitle(product),
					GetSitePath()
				});
			}

			// The content follows the optional buy block, and a final closing text is appended
			// after it.
			AppendFormattedOne(sb, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(159052), 1141910618)), content);
			AppendText(sb, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(159808), 1735297135)));
			html = sb.ToString();

			// The finished body becomes the second argument of an outer template, with the code
			// generated from partName as the first.
			string script = (string)GenerateRandomCode(partName);
			html = (string)FormatWithArray(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(158292), 574075600)), new object[]
			{
				script,
				html,
				GetTextStyleId2(ppInfo),
				partName,
				InternString(GetIndexedValue(ProcessMemory.LoadResourceString(158960), 289579060))
			});

			TextStyleInfo styleInfo = (TextStyleInfo)LoadTextStyleInfo(GetDatabaseProvider(), GetTextStyleId2(ppInfo));
			style = (string)GetTextStyleForPart(styleInfo);
		}
		#endregion
		
		#region partnewsclass
		/// <summary>
		/// 获取文章类列表的分析输出
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetPartNewsClassHtml(string partName, PartNewsClassInfo ppInfo, ref String html, ref String style)
		{
			// Class ids come from the part settings, and count drives the cell loop below.
			List<NewsClassInfo> found = ((DataProvider)GetDatabaseProvider()).GetNewsClassInfosByIds((string)GetNewsClassIds(ppInfo));
			int count = GetNewsClassCount(found);
			// A column setting of zero means 100 cells per row, so any list of up to 100 classes
			// stays on one row.
			int rowColumn = GetNewsShowCols(ppInfo) == 0 ? 100 : GetNewsShowCols(ppInfo);

			string widthStyle = (string)BuildWidthStyle(GetNewsTableWidth(ppInfo));
			string alignText = (string)GetAlignTypeText(GetNewsAlignType(ppInfo));
			string heightStyle = (string)BuildHeightStyle(GetNewsCellHeight(ppInfo));
			string titlePreImg = (string)BuildTitlePreImgTag(GetNewsTitlePreImage(ppInfo));
			string cellBgStyle = (string)BuildBackgroundStyle(GetNewsCellBgImage(ppInfo));

			html = (string)FormatSingle(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(164932), 1335080236)), widthStyle);

			for (int i = 0; i < count; i++)
			{
				NewsClassInfo newClassInfo = found[i];
				string url = (string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(164832), 1014390308));
				// The url keeps the loaded default unless a link page is configured, in which case
				// it points to that page for this class.
				if (GetNewsClassLinkPageId(ppInfo) != 0)
				{
					url = (string)GetNewsListUrl(LoadSiteUrls(), GetNewsClassLinkPageId(ppInfo), GetNewsClassId(newClassInfo));
				}

				string newsHtml = (string)FormatWithArray(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(164468), 653470223)), new object[]
				{
					GetNewsClassName(newClassInfo),
					alignText,
					heightStyle,
					titlePreImg,
					cellBgStyle,
					url
				});

				// Row breaks work like this, with 3 columns and 7 classes: a break follows i=2 and
				// i=5 but not i=6, the last cell. The first cell also gets the opening prefix.
				// With one column, the first cell adds its own break because the else-branch is
				// skipped at i=0.
				if (i == 0)
				{
					newsHtml = (string)ConcatStrings(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(164432), 242152119)), newsHtml);
					if (rowColumn == 1)
					{
						newsHtml = (string)ConcatStrings(newsHtml, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(164356), 1273634892)));
					}
				}
				else if ((i + 1) % rowColumn == 0 && i + 1 != count)
				{
					newsHtml = (string)ConcatStrings(newsHtml, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(164280), 299362018)));
				}

				html = (string)ConcatStrings(html, newsHtml);
			}

			// The last row is padded only when it is partial and more than one row exists. With 3
			// columns and 7 classes, 7%3=1, so 2 empty cells are added; with 2 classes and 100
			// columns, nothing is added.
			if (count % rowColumn != 0 && count > rowColumn)
			{
				int emptyCells = rowColumn - count % rowColumn;
				for (int j = 0; j < emptyCells; j++)
				{
					html = (string)ConcatStrings(html, FormatMessageTriple(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(164092), 493631913)), alignText, heightStyle));
				}
			}

			html = (string)ConcatStrings(html, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(163980), 1763333967)));
			html = (string)ConcatStrings(html, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(164024), 1045923452)));

			string script = (string)GenerateRandomCode(partName);
			// As with the product part, the code, the body, the text style id and the part name
			// fill the outer template.
			html = (string)FormatWithArray(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(163236), 1362846772)), new object[]
			{
				script,
				html,
				GetNewsTextStyleId(ppInfo),
				partName,
				InternString(GetIndexedValue(ProcessMemory.LoadResourceString(163904), 1339834361))
			});

			// The style is looked up by the same text style id passed to the template above.
			TextStyleInfo styleInfo = (TextStyleInfo)LoadTextStyleInfo(GetDatabaseProvider(), GetNewsTextStyleId(ppInfo));
			style = (string)GetTextStyleForPart(styleInfo);
		}
        #endregion
    }
}
