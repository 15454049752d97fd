/*
 * Builds the HTML markup and style text for a product list part from the settings in ppInfo. The
 * method picks query filters and paging from those settings, fetches one page of products from the
 * data provider, renders each product through a layout chosen by the mod id, and lays the cells
 * out in rows of cols. Paging navigation and scroll settings are added only when their flags are
 * enabled. The result is wrapped in an outer template with a code generated from the part name.
 * Both ref parameters are overwritten, not appended to.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using Oblelor.AccessDataProviders;
using Oblelor.Common;
using Oblelor.Support;

namespace Oblelor.Business {
    /// <summary>
    ///应用程序部件类
    /// </summary>
    public partial class AppPartHtml {
        #region 产品列表
        /// <summary>
        /// 获取产品列表数据标签界面html
        /// </summary>
        /// <param name="partName">产品列表部件名称</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetPartProductListHtml(string partName, PartProductListInfo ppInfo, ref string html, ref string style) {
            // Each filter is either the restricted value or All, so a flag that is off never
            // narrows the query.
            RecommendType recommendType = IsProductListRecommended(ppInfo) ? RecommendType.Recommend : RecommendType.All;
            GoodType goodType = IsGoodItem(ppInfo) ? GoodType.Good : GoodType.All;
            NewType newType = IsNewItem(ppInfo) ? NewType.New : NewType.All;
            int recordCount = 0;

            // With paging off, the page size is the show count and the page index is fixed at 1,
            // so only the first page of matches is fetched.
            int pageSize = IsPageEnabled(ppInfo) ? GetPageSize(ppInfo) : GetShowCount(ppInfo);
            // When paging is on, the current page index is parsed as an integer from a request
            // query value whose key comes from a loaded resource string.
            int currentPageIndex = IsPageEnabled(ppInfo) ? GetQueryInt(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(158196), 802347563))) : 1;

            string classIds = string.Empty;
            // A show-class type of 1 takes class ids from the request query and falls back to a
            // loaded default when that value is empty. Any other type uses the ids stored in the
            // part settings.
            if(GetShowClassType2(ppInfo) == 1) {
                classIds = (string)GetQueryString(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(158136), 1295121270)));
                if(StringsEqual(classIds, string.Empty)) {
                    classIds = (string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(158124), 1409889228));
                }
            } else {
                classIds = (string)GetClassIds2(ppInfo);
            }

            // recordCount is filled by reference with the total number of matches, which the
            // paging navigation below relies on.
            List<ProductShowInfo> productShowInfos = ((DataProvider)GetDatabaseProvider()).GetProductShowInfosByPage(currentPageIndex, pageSize, ref recordCount, GetShowCount(ppInfo), classIds, recommendType, goodType, newType);
            int productShowInfosCount = GetProductCount(productShowInfos);

            // A column setting of 0 becomes 100, so up to 100 cells share one row before a row
            // break is inserted.
            int cols = GetShowCols(ppInfo) != 0 ? GetShowCols(ppInfo) : 100;

            // These style fragments are built once and shared by every cell, including the padding
            // cells.
            string widthStyle = (string)BuildWidthStyle(GetPhotoWidth(ppInfo));
            string cellBgColorStyle = (string)BuildBackgroundColorStyle(GetCellBgColor2(ppInfo));
            string tableBgColorStyle = (string)BuildBackgroundColorStyle(GetTableBgColor(ppInfo));
            string cellBorderStyle = (string)BuildBorderStyle(GetCellBorderColor(ppInfo));
            string tableBorderStyle = (string)BuildBorderStyle(GetTableBorderColor2(ppInfo));

            string titlePreImg;
            // Without a configured title image, a loaded template is formatted with the site path.
            // Otherwise a tag is built from the configured image.
            if(StringsEqual(GetTitlePreImage(ppInfo), string.Empty)) {
                titlePreImg = (string)FormatString(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(157544), 127490266)), GetSitePath());
            } else {
                titlePreImg = (string)BuildTitlePreImgTag(GetTitlePreImage(ppInfo));
            }

            string cellBgImageStyle = (string)BuildBackgroundStyle(GetCellBgImage(ppInfo));
            string cellHeightStyle = (string)BuildHeightStyle(GetCellHeight3(ppInfo));

            // Any incoming html value is discarded here. The table opens with the table background
            // and border styles.
            html = (string)FormatMessageTriple(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(156828), 944939577)), tableBgColorStyle, tableBorderStyle);

            for(int i = 0; i < productShowInfosCount; i++) {
                ProductShowInfo psiInfo = productShowInfos[i];

                string imgHtml = (string)GetProductImgString(GetProductPhoto(psiInfo), GetPhotoWidth(ppInfo), GetPhotoHeight(ppInfo));

                string title;
                // A nonzero name count trims the displayed title to that length, and 0 keeps the
                // full title.
                if(GetShowNameCount(ppInfo) != 0) {
                    title = (string)TrimString(GetProductTitle(psiInfo), GetShowNameCount(ppInfo));
                } else {
                    title = (string)GetProductTitle(psiInfo);
                }

                // The link stays at the loaded default unless a link page id is set, in which case
                // it points to that page for this product.
                string showUrl = (string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(156728), 831346352));
                if(GetLinkPageId(ppInfo) != 0) {
                    showUrl = (string)GetProductShowUrl(LoadSiteUrls(), GetLinkPageId(ppInfo), GetProductId(psiInfo));
                }

                string buyHtml = string.Empty;
                // Buy markup is built only when buying is enabled. It uses the price formatted
                // with a loaded format string and the untrimmed title.
                if(IsBuyEnabled(ppInfo)) {
                    buyHtml = (string)FormatWithArray(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(155160), 992398136)), new object[] {
                        GetProductPrice(psiInfo).ToString((string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(156684), 1196263193))),
                        GetProductId(psiInfo),
                        GetProductTitle(psiInfo),
                        GetSitePath()
                    });
                }

                string itemHtml;
                // The mod id selects the item layout: 1 uses image and title, 2 image only, 3 adds
                // width style and description, 4 title with the title image, and any other value
                // title, description and title image. Buy markup appears only in layouts 1 to 3.
                switch(GetModId(ppInfo)) {
                    case 1:
                        itemHtml = (string)FormatWithArray(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(154036), 1093269052)), new object[] { imgHtml, title, showUrl, buyHtml });
                        break;

                    case 2:
                        itemHtml = (string)FormatFourArgs(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(153536), 99098571)), imgHtml, showUrl, buyHtml);
                        break;

                    case 3:
                        itemHtml = (string)FormatWithArray(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(151212), 58113379)), new object[] { imgHtml, title, widthStyle, GetProductDescription(psiInfo), showUrl, buyHtml });
                        break;

                    case 4:
                        itemHtml = (string)FormatFourArgs(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(150728), 1054993249)), title, showUrl, titlePreImg);
                        break;

                    default:
                        itemHtml = (string)FormatWithArray(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(149140), 586013599)), new object[] { title, GetProductDescription(psiInfo), showUrl, titlePreImg });
                        break;
                }

                string cellHtml = (string)FormatWithArray(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(148792), 1817677146)), new object[] { itemHtml, cellBgColorStyle, cellBorderStyle, cellHeightStyle, cellBgImageStyle });

                // Row breaks: the first cell gets an opening prefix, plus a suffix when cols is 1.
                // After that, every cols-th cell gets a suffix unless it is the last. Example:
                // cols = 3 and 7 items put suffixes after items 3 and 6 but not after item 7.
                if(i == 0) {
                    cellHtml = (string)ConcatStrings(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(148756), 481329862)), cellHtml);
                    if(cols == 1) {
                        cellHtml = (string)ConcatStrings(cellHtml, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(148680), 589479261)));
                    }
                } else if((i + 1) % cols == 0 && i + 1 != productShowInfosCount) {
                    cellHtml = (string)ConcatStrings(cellHtml, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(148604), 568627296)));
                }

                html = (string)ConcatStrings(html, cellHtml);
            }

            // Padding is added only when the last row is partial and there is more than one row.
            // Example: cols = 3 and 7 items add 3 - 1 = 2 empty cells, while 2 items add none
            // because 2 is not greater than 3.
            if(productShowInfosCount % cols != 0 && productShowInfosCount > cols) {
                int emptyCellCount = cols - productShowInfosCount % cols;
                for(int j = 0; j < emptyCellCount; j++) {
                    html = (string)ConcatStrings(html, FormatFourArgs(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(148264), 538416726)), cellBgColorStyle, cellBorderStyle, cellHeightStyle));
                }
            }

            html = (string)ConcatStrings(html, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(148220), 1461620566)));
            html = (string)ConcatStrings(html, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(148152), 1136391029)));

            string pageNavHtml = string.Empty;
            // Navigation uses the recordCount returned by the query and the configured page size,
            // with URL rewriting on and the old and new URL patterns taken from loaded strings.
            if(IsPageEnabled(ppInfo)) {
                PageHtml pageHtml = new PageHtml();
                SetRecordCount(pageHtml, recordCount);
                SetPageSize(pageHtml, GetPageSize(ppInfo));
                SetPageDescriptionText(pageHtml, GetPageDescriptionText(ppInfo));
                SetFirstPageText(pageHtml, GetFirstPageText(ppInfo));
                SetNextPagesText(pageHtml, GetNextPagesText(ppInfo));
                SetPrevPagesText(pageHtml, GetPrevPagesText(ppInfo));
                SetLastPageText(pageHtml, GetLastPageText(ppInfo));
                SetUrlRewriteEnabled(pageHtml, true);
                SetOldUrl(pageHtml, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(147344), 1768710917)));
                SetNewUrl(pageHtml, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(147956), 568255928)));
                string pageContents = (string)RenderPageContents(pageHtml);
                pageNavHtml = (string)FormatString(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(146396), 2055321852)), pageContents);
            }

            // When paging is off, pageNavHtml is empty and this concatenation leaves html
            // unchanged.
            html = (string)ConcatStrings(html, pageNavHtml);

            // The code generated from the part name becomes the first argument of the outer
            // template.
            string randomCode = (string)GenerateRandomCode(partName);
            StringBuilder builder = new StringBuilder();

            // Scroll type, arrow, size and distance are appended only when scrolling is enabled.
            // Otherwise the builder stays empty and an empty string fills its slot in the outer
            // template.
            if(IsScrollEnabled(ppInfo)) {
                AppendText(builder, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(146008), 409811557)));
                AppendFormattedOne(builder, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(146124), 1054734556)), GetScrollType(ppInfo));
                AppendFormattedOne(builder, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(146264), 1985790609)), GetScrollArrow(ppInfo));
                AppendFormattedOne(builder, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(145860), 2098750109)), GetScrollWidth(ppInfo));
                AppendFormattedOne(builder, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(145564), 1798065701)), GetScrollHeight(ppInfo));
                AppendFormattedOne(builder, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(145720), 1321008856)), GetScrollDistance(ppInfo));
                AppendFormattedPair(builder, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(145168), 806074620)), GetScrollWidth(ppInfo), GetScrollHeight(ppInfo));
            }

            html = (string)FormatWithArray(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(144376), 806669267)), new object[] {
                randomCode,
                html,
                builder.ToString(),
                GetProductListTextStyleId(ppInfo),
                partName,
                InternString(GetIndexedValue(ProcessMemory.LoadResourceString(145076), 555871946))
            });

            // The style output comes from the text style loaded with the same id that is passed
            // into the outer template.
            TextStyleInfo textStyleInfo = (TextStyleInfo)LoadTextStyleInfo(GetDatabaseProvider(), GetProductListTextStyleId(ppInfo));
            style = (string)GetTextStyleForPart(textStyleInfo);
        }
        #endregion
    }
}
