/*
 * Builds the HTML and the style text for a news list part and hands both back through the ref
 * arguments. It reads the part settings to choose the filter, page size, page index and news
 * classes, then fetches one page of news from the data provider. Each item is rendered through a
 * template picked by the part's mod id and laid out in a table of a set number of columns, with
 * empty cells padding the last row. A pager, scroll settings and an outer wrapper are added after
 * that, and the style comes from the text style record linked to the part.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using Oblelor.AccessDataProviders;
using Oblelor.Common;
using Oblelor.Support;

namespace Oblelor.Business {
    public partial class AppPartHtml {
        #region 新闻列表
        /// <summary>
        /// 获取新闻列表数据标签界面html
        /// </summary>
        /// <param name="partName">新闻列表部件名称</param>
        /// <remarks>
        /// Built in the form of GetPartProductListHtml, with the publish date where the product
        /// list puts its buy link. The news list's own entries in the hidden string table are not
        /// known, so the markup is read from the product list's entries.
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetPartNewsListHtml(string partName, PartNewsListInfo ppInfo, ref string html, ref string style) {
            // Only recommended news is queried when the part asks for it; otherwise every news row
            // can appear.
            RecommendType recommendType = IsNewsRecommended(ppInfo) ? RecommendType.Recommend : RecommendType.All;
            // Filled by the data provider through the ref argument with the total number of
            // matching rows; the pager below uses it to count pages.
            int recordCount = 0;

            // With paging on, a page holds the paging size; with paging off, it holds the list's
            // show count.
            int pageSize = IsNewsPageEnabled(ppInfo) ? GetNewsPageSize(ppInfo) : GetNewsListShowCount(ppInfo);
            // Without paging the index is fixed at 1. With paging it is read from the request
            // query as an integer.
            int currentPageIndex = IsNewsPageEnabled(ppInfo) ? GetQueryInt(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(158196), 802347563))) : 1;

            string classIds = string.Empty;
            // Class type 1 takes the class ids from the request query and falls back to a fixed
            // default when that value is empty. Any other type uses the ids stored on the part.
            if(GetNewsListShowClassType(ppInfo) == 1) {
                classIds = (string)GetQueryString(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(158136), 1295121270)));
                if(StringsEqual(classIds, string.Empty)) {
                    classIds = (string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(158124), 1409889228));
                }
            } else {
                classIds = (string)GetNewsListClassIds(ppInfo);
            }

            // The show count is passed as its own argument as well as possibly being the page
            // size, so the provider gets the list's limit even when paging is on.
            List<NewsShowInfo> newsShowInfos = ((DataProvider)GetDatabaseProvider()).GetNewsShowInfosByPage(currentPageIndex, pageSize, ref recordCount, GetNewsListShowCount(ppInfo), classIds, recommendType);
            int newsShowInfosCount = GetNewsShowCount(newsShowInfos);

            int cols = GetNewsListShowCols(ppInfo) != 0 ? GetNewsListShowCols(ppInfo) : 100;

            // These style fragments depend only on the part, so they are built once and reused for
            // every cell.
            string widthStyle = (string)BuildWidthStyle(GetNewsPhotoWidth(ppInfo));
            string cellBgColorStyle = (string)BuildBackgroundColorStyle(GetNewsListCellBgColor(ppInfo));
            string tableBgColorStyle = (string)BuildBackgroundColorStyle(GetNewsListTableBgColor(ppInfo));
            string cellBorderStyle = (string)BuildBorderStyle(GetNewsListCellBorderColor(ppInfo));
            string tableBorderStyle = (string)BuildBorderStyle(GetNewsListTableBorderColor(ppInfo));

            string titlePreImg;
            // With no title image set, a default template is formatted with the site path;
            // otherwise a tag is built from the configured image.
            if(StringsEqual(GetNewsListTitlePreImage(ppInfo), string.Empty)) {
                titlePreImg = (string)FormatString(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(157544), 127490266)), GetSitePath());
            } else {
                titlePreImg = (string)BuildTitlePreImgTag(GetNewsListTitlePreImage(ppInfo));
            }

            string cellBgImageStyle = (string)BuildBackgroundStyle(GetNewsListCellBgImage(ppInfo));
            string cellHeightStyle = (string)BuildHeightStyle(GetNewsListCellHeight(ppInfo));

            // The table opening carries the table background and border styles; cells are appended
            // to it inside the loop.
            html = (string)FormatMessageTriple(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(156828), 944939577)), tableBgColorStyle, tableBorderStyle);

            for(int i = 0; i < newsShowInfosCount; i++) {
                NewsShowInfo nsInfo = newsShowInfos[i];

                // Every item image uses the part's photo width and height, not a size of its own.
                string imgHtml = (string)GetProductImgString(GetNewsPhoto(nsInfo), GetNewsPhotoWidth(ppInfo), GetNewsPhotoHeight(ppInfo));

                string title;
                // A non-zero name count cuts the title to that length, and 0 shows the whole
                // title.
                if(GetNewsShowNameCount(ppInfo) != 0) {
                    title = (string)TrimString(GetNewsTitle(nsInfo), GetNewsShowNameCount(ppInfo));
                } else {
                    title = (string)GetNewsTitle(nsInfo);
                }

                // This default link is kept unless the part names a link page, in which case the
                // URL is built from the site URLs, that page id and the news id.
                string showUrl = (string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(156728), 831346352));
                if(GetNewsListLinkPageId(ppInfo) != 0) {
                    showUrl = (string)GetNewsShowUrl(LoadSiteUrls(), GetNewsListLinkPageId(ppInfo), GetNewsId(nsInfo));
                }

                // The date format follows the part's date type setting.
                string dateText = (string)FormatNewsDateTime(GetNewsDateTimeType(ppInfo), GetNewsAddTime(nsInfo));

                string itemHtml;
                // The mod id picks the item template, and the templates take different values. Mod
                // 2 has no title, mod 3 adds the photo width style and the description, mod 4 uses
                // only text and the title image, and any other id gets title, description, link
                // and title image.
                switch(GetNewsModId(ppInfo)) {
                    case 1:
                        itemHtml = (string)FormatWithArray(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(154036), 1093269052)), new object[] { imgHtml, title, showUrl, dateText });
                        break;

                    case 2:
                        itemHtml = (string)FormatFourArgs(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(153536), 99098571)), imgHtml, showUrl, dateText);
                        break;

                    case 3:
                        itemHtml = (string)FormatWithArray(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(151212), 58113379)), new object[] { imgHtml, title, widthStyle, GetNewsDescription(nsInfo), showUrl, dateText });
                        break;

                    case 4:
                        itemHtml = (string)FormatFourArgs(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(150728), 1054993249)), title, showUrl, titlePreImg);
                        break;

                    default:
                        itemHtml = (string)FormatWithArray(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(149140), 586013599)), new object[] { title, GetNewsDescription(nsInfo), showUrl, titlePreImg });
                        break;
                }

                // Every item is wrapped in a cell that carries the cell background, border, height
                // and background image styles.
                string cellHtml = (string)FormatWithArray(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(148792), 1817677146)), new object[] { itemHtml, cellBgColorStyle, cellBorderStyle, cellHeightStyle, cellBgImageStyle });

                // The first item gets a leading fragment, plus a row break straight away when
                // there is one column. After that, a break follows every cols-th item except the
                // last. With 3 columns and 7 items, breaks come after items 3 and 6 but not after
                // item 7.
                if(i == 0) {
                    cellHtml = (string)ConcatStrings(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(148756), 481329862)), cellHtml);
                    if(cols == 1) {
                        cellHtml = (string)ConcatStrings(cellHtml, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(148680), 589479261)));
                    }
                } else if((i + 1) % cols == 0 && i + 1 != newsShowInfosCount) {
                    cellHtml = (string)ConcatStrings(cellHtml, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(148604), 568627296)));
                }

                html = (string)ConcatStrings(html, cellHtml);
            }

            // Padding happens only when the last row is short and there is more than one row. With
            // 3 columns and 7 items, 7 % 3 = 1, so 3 - 1 = 2 empty cells are added. With 2 items
            // and 3 columns there is no padding.
            if(newsShowInfosCount % cols != 0 && newsShowInfosCount > cols) {
                int emptyCellCount = cols - newsShowInfosCount % cols;
                for(int j = 0; j < emptyCellCount; j++) {
                    html = (string)ConcatStrings(html, FormatFourArgs(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(148264), 538416726)), cellBgColorStyle, cellBorderStyle, cellHeightStyle));
                }
            }

            // Two closing fragments end the table after the items and any padding.
            html = (string)ConcatStrings(html, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(148220), 1461620566)));
            html = (string)ConcatStrings(html, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(148152), 1136391029)));

            string pageNavHtml = string.Empty;
            // The pager is built only when paging is on. It uses the total from the query and the
            // same page size, and turns URL rewriting on with an old and a new URL pattern.
            if(IsNewsPageEnabled(ppInfo)) {
                PageHtml pageHtml = new PageHtml();
                SetRecordCount(pageHtml, recordCount);
                SetPageSize(pageHtml, GetNewsPageSize(ppInfo));
                SetPageDescriptionText(pageHtml, GetNewsPageDescriptionText(ppInfo));
                SetFirstPageText(pageHtml, GetNewsFirstPageText(ppInfo));
                SetNextPagesText(pageHtml, GetNewsNextPagesText(ppInfo));
                SetPrevPagesText(pageHtml, GetNewsPrevPagesText(ppInfo));
                SetLastPageText(pageHtml, GetNewsLastPageText(ppInfo));
                SetUrlRewriteEnabled(pageHtml, true);
                SetOldUrl(pageHtml, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(147344), 1768710917)));
                SetNewUrl(pageHtml, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(147956), 568255928)));
                string pageContents = (string)RenderPageContents(pageHtml);
                pageNavHtml = (string)FormatString(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(146396), 2055321852)), pageContents);
            }

            // When paging is off this string is empty, so nothing is added.
            html = (string)ConcatStrings(html, pageNavHtml);

            // A code derived from the part name, passed as the first value of the outer template
            // below.
            string randomCode = (string)GenerateRandomCode(partName);
            StringBuilder builder = new StringBuilder();

            // Scroll settings are added only when scrolling is enabled; otherwise the builder
            // stays empty and the template gets an empty string.
            if(IsNewsScrollEnabled(ppInfo)) {
                AppendText(builder, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(146008), 409811557)));
                AppendFormattedOne(builder, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(146124), 1054734556)), GetNewsScrollType(ppInfo));
                AppendFormattedOne(builder, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(146264), 1985790609)), GetNewsScrollArrow(ppInfo));
                AppendFormattedOne(builder, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(145860), 2098750109)), GetNewsScrollWidth(ppInfo));
                AppendFormattedOne(builder, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(145564), 1798065701)), GetNewsScrollHeight(ppInfo));
                AppendFormattedOne(builder, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(145720), 1321008856)), GetNewsScrollDistance(ppInfo));
                // Width and height are written once more here as a pair, after their single
                // entries above.
                AppendFormattedPair(builder, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(145168), 806074620)), GetNewsScrollWidth(ppInfo), GetNewsScrollHeight(ppInfo));
            }

            // The outer template wraps everything with the code, the inner markup, the scroll
            // settings, the text style id, the part name and one more fixed string.
            html = (string)FormatWithArray(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(144376), 806669267)), new object[] {
                randomCode,
                html,
                builder.ToString(),
                GetNewsListTextStyleId(ppInfo),
                partName,
                InternString(GetIndexedValue(ProcessMemory.LoadResourceString(145076), 555871946))
            });

            // The style output is separate from the markup. It is built from the text style record
            // that the part's style id selects.
            TextStyleInfo textStyleInfo = (TextStyleInfo)LoadTextStyleInfo(GetDatabaseProvider(), GetNewsListTextStyleId(ppInfo));
            style = (string)GetTextStyleForPart(textStyleInfo);
        }
        #endregion
    }
}
