/*
 * Renders a download list part. It reads the list settings, fetches one page of download records
 * from the data provider and lays them out as a grid of cells with ShowCols per row. It then
 * optionally appends a pager and a scroll block, and wraps the result in a final template. Every
 * text fragment comes from the string table through GetIndexedValue and InternString and is filled
 * with string.Format, so the settings object supplies only values and layout choices. Results
 * leave through the ref parameters: html receives the finished output, and style receives the text
 * style for the part's TextStyleID.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using Oblelor.AccessDataProviders;
using Oblelor.Common;
using Oblelor.Support;

namespace Oblelor.Business {
    public partial class AppPartHtml {
        #region 下载列表
        /// <summary>
        /// 获取下载列表数据标签界面html
        /// </summary>
        /// <param name="partName">下载列表部件名称</param>
        /// <remarks>
        /// Built in the form of GetPartProductListHtml, with the upload date where the product
        /// list puts its buy link. The download list's own entries in the hidden string table are not
        /// known, so the markup is read from the product list's entries.
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetPartDownListHtml(string partName, PartDownListInfo ppInfo, ref string html, ref string style) {
            // When IsRecommend is not set, all records are listed, not only recommended ones.
            RecommendType recommendType = IsDownRecommended(ppInfo) ? RecommendType.Recommend : RecommendType.All;
            int recordCount = 0;

            // With paging on, each page holds PageSize records. With paging off, ShowCount is the
            // page size and the index is fixed at 1, so only the first ShowCount records appear.
            int pageSize = IsDownPageEnabled(ppInfo) ? GetDownPageSize(ppInfo) : GetDownListShowCount(ppInfo);
            int currentPageIndex = IsDownPageEnabled(ppInfo) ? GetQueryInt(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(158196), 802347563))) : 1;

            string classIds = string.Empty;
            // ShowClassType 1 takes the class ids from the request; any other value uses the
            // configured ClassIds. An empty request value falls back to a fixed entry from the
            // string table.
            if(GetDownListShowClassType(ppInfo) == 1) {
                classIds = (string)GetQueryString(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(158136), 1295121270)));
                if(StringsEqual(classIds, string.Empty)) {
                    classIds = (string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(158124), 1409889228));
                }
            } else {
                classIds = (string)GetDownListClassIds(ppInfo);
            }

            // recordCount starts at 0 and is passed by ref, and whatever value it holds after this
            // call is what SetRecordCount gives the pager below.
            List<DownShowInfo> downShowInfos = ((DataProvider)GetDatabaseProvider()).GetDownShowInfosByPage(currentPageIndex, pageSize, ref recordCount, GetDownListShowCount(ppInfo), classIds, recommendType);
            int downShowInfosCount = GetDownShowCount(downShowInfos);

            // With ShowCols 0, cols becomes 100, so for example 12 items all land in one row.
            int cols = GetDownListShowCols(ppInfo) != 0 ? GetDownListShowCols(ppInfo) : 100;

            // These style strings are built once and reused for every cell. The photo width style
            // is used only by the third layout.
            string widthStyle = (string)BuildWidthStyle(GetDownPhotoWidth(ppInfo));
            string cellBgColorStyle = (string)BuildBackgroundColorStyle(GetDownListCellBgColor(ppInfo));
            string tableBgColorStyle = (string)BuildBackgroundColorStyle(GetDownListTableBgColor(ppInfo));
            string cellBorderStyle = (string)BuildBorderStyle(GetDownListCellBorderColor(ppInfo));
            string tableBorderStyle = (string)BuildBorderStyle(GetDownListTableBorderColor(ppInfo));

            string titlePreImg;
            // An empty TitlePreImg setting selects a default formatted from the string table with
            // the site path. A null setting is not equal to string.Empty, so it goes to
            // BuildTitlePreImgTag instead.
            if(StringsEqual(GetDownListTitlePreImage(ppInfo), string.Empty)) {
                titlePreImg = (string)FormatString(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(157544), 127490266)), GetSitePath());
            } else {
                titlePreImg = (string)BuildTitlePreImgTag(GetDownListTitlePreImage(ppInfo));
            }

            string cellBgImageStyle = (string)BuildBackgroundStyle(GetDownListCellBgImage(ppInfo));
            string cellHeightStyle = (string)BuildHeightStyle(GetDownListCellHeight(ppInfo));

            // The opening fragment takes the table background and border styles, and each item's
            // cell is appended to this string.
            html = (string)FormatMessageTriple(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(156828), 944939577)), tableBgColorStyle, tableBorderStyle);

            for(int i = 0; i < downShowInfosCount; i++) {
                DownShowInfo dsInfo = downShowInfos[i];

                // Photo width and height come from the part settings, so every item's image gets
                // the same size.
                string imgHtml = (string)GetProductImgString(GetDownPhoto(dsInfo), GetDownPhotoWidth(ppInfo), GetDownPhotoHeight(ppInfo));

                string title;
                if(GetDownShowNameCount(ppInfo) != 0) {
                    title = (string)TrimString(DownShowTitle(dsInfo), GetDownShowNameCount(ppInfo));
                } else {
                    title = (string)DownShowTitle(dsInfo);
                }

                // Without a link page id, every item gets the same fixed link entry; with one, the
                // link is built for each item from its ID.
                string showUrl = (string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(156728), 831346352));
                if(GetDownListLinkPageId(ppInfo) != 0) {
                    showUrl = (string)GetDownShowUrl(LoadSiteUrls(), GetDownListLinkPageId(ppInfo), DownShowId(dsInfo));
                }

                string dateText = (string)FormatNewsDateTime(GetDownDateTimeType(ppInfo), DownShowUploadDate(dsInfo));

                string itemHtml;
                // ModID picks the template and its arguments. Layout 1 uses image, title, url and
                // date; layout 2 uses image, url and date; layout 3 adds the width style and
                // description; layout 4 uses title, url and title-prefix image; the default uses
                // title, description, url and title-prefix image. Argument order fixes the
                // placeholder numbers.
                switch(GetDownModId(ppInfo)) {
                    case 1:
                        itemHtml = (string)FormatWithArray(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(154036), 1093269052)), new object[] { imgHtml, title, showUrl, dateText });
                        break;

                    case 2:
                        itemHtml = (string)FormatFourArgs(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(153536), 99098571)), imgHtml, showUrl, dateText);
                        break;

                    case 3:
                        itemHtml = (string)FormatWithArray(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(151212), 58113379)), new object[] { imgHtml, title, widthStyle, GetDownDescription(dsInfo), showUrl, dateText });
                        break;

                    case 4:
                        itemHtml = (string)FormatFourArgs(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(150728), 1054993249)), title, showUrl, titlePreImg);
                        break;

                    default:
                        itemHtml = (string)FormatWithArray(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(149140), 586013599)), new object[] { title, GetDownDescription(dsInfo), showUrl, titlePreImg });
                        break;
                }

                // Each item is wrapped in a cell fragment with the item at {0} and the shared cell
                // colour, border, height and background image styles at {1} to {4}.
                string cellHtml = (string)FormatWithArray(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(148792), 1817677146)), new object[] { itemHtml, cellBgColorStyle, cellBorderStyle, cellHeightStyle, cellBgImageStyle });

                // The first item gets a leading fragment. When cols is 1 it also gets the
                // separator fragment here, because the else branch below never runs for i equal to
                // 0.
                if(i == 0) {
                    cellHtml = (string)ConcatStrings(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(148756), 481329862)), cellHtml);
                    if(cols == 1) {
                        cellHtml = (string)ConcatStrings(cellHtml, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(148680), 589479261)));
                    }
                } else if((i + 1) % cols == 0 && i + 1 != downShowInfosCount) {
                    cellHtml = (string)ConcatStrings(cellHtml, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(148604), 568627296)));
                }

                html = (string)ConcatStrings(html, cellHtml);
            }

            // Padding cells are added only when the last row is partial and there is more than one
            // row. With cols 3 and 7 items, 7 % 3 = 1, so 2 empty cells are added; 2 items with
            // cols 3 get none, because 2 is not greater than 3.
            if(downShowInfosCount % cols != 0 && downShowInfosCount > cols) {
                int emptyCellCount = cols - downShowInfosCount % cols;
                for(int j = 0; j < emptyCellCount; j++) {
                    html = (string)ConcatStrings(html, FormatFourArgs(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(148264), 538416726)), cellBgColorStyle, cellBorderStyle, cellHeightStyle));
                }
            }

            // Two closing fragments follow the cells and come before any pager.
            html = (string)ConcatStrings(html, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(148220), 1461620566)));
            html = (string)ConcatStrings(html, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(148152), 1136391029)));

            string pageNavHtml = string.Empty;
            // The pager exists only with paging on and uses the same PageSize that set the query.
            // Url rewriting is always switched on, with the old and new url patterns taken from
            // the string table.
            if(IsDownPageEnabled(ppInfo)) {
                PageHtml pageHtml = new PageHtml();
                SetRecordCount(pageHtml, recordCount);
                SetPageSize(pageHtml, GetDownPageSize(ppInfo));
                SetPageDescriptionText(pageHtml, GetDownPageDescriptionText(ppInfo));
                SetFirstPageText(pageHtml, GetDownFirstPageText(ppInfo));
                SetNextPagesText(pageHtml, GetDownNextPagesText(ppInfo));
                SetPrevPagesText(pageHtml, GetDownPrevPagesText(ppInfo));
                SetLastPageText(pageHtml, GetDownLastPageText(ppInfo));
                SetUrlRewriteEnabled(pageHtml, true);
                SetOldUrl(pageHtml, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(147344), 1768710917)));
                SetNewUrl(pageHtml, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(147956), 568255928)));
                string pageContents = (string)RenderPageContents(pageHtml);
                pageNavHtml = (string)FormatString(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(146396), 2055321852)), pageContents);
            }

            // pageNavHtml stays empty when paging is off, so this adds nothing in that case.
            html = (string)ConcatStrings(html, pageNavHtml);

            string randomCode = (string)GenerateRandomCode(partName);
            StringBuilder builder = new StringBuilder();

            // The scroll block is filled only when EnableScroll is set; otherwise
            // builder.ToString() is empty. Width and height are written twice, once each on their
            // own and once together in the last fragment.
            if(IsDownScrollEnabled(ppInfo)) {
                AppendText(builder, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(146008), 409811557)));
                AppendFormattedOne(builder, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(146124), 1054734556)), GetDownScrollType(ppInfo));
                AppendFormattedOne(builder, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(146264), 1985790609)), GetDownScrollArrow(ppInfo));
                AppendFormattedOne(builder, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(145860), 2098750109)), GetDownScrollWidth(ppInfo));
                AppendFormattedOne(builder, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(145564), 1798065701)), GetDownScrollHeight(ppInfo));
                AppendFormattedOne(builder, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(145720), 1321008856)), GetDownScrollDistance(ppInfo));
                AppendFormattedPair(builder, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(145168), 806074620)), GetDownScrollWidth(ppInfo), GetDownScrollHeight(ppInfo));
            }

            // The final template receives, in order, the random code, the accumulated html, the
            // scroll block, the text style id, the part name and a fixed string-table entry. Its
            // result replaces html.
            html = (string)FormatWithArray(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(144376), 806669267)), new object[] {
                randomCode,
                html,
                builder.ToString(),
                GetDownListTextStyleId(ppInfo),
                partName,
                InternString(GetIndexedValue(ProcessMemory.LoadResourceString(145076), 555871946))
            });

            // The text style is loaded by the same TextStyleID passed into the template and is
            // returned through style, separately from html.
            TextStyleInfo textStyleInfo = (TextStyleInfo)LoadTextStyleInfo(GetDatabaseProvider(), GetDownListTextStyleId(ppInfo));
            style = (string)GetTextStyleForPart(textStyleInfo);
        }
        #endregion
    }
}
