/*
 * Builds the HTML for a part that shows its pages as a grid of linked cells, and returns the
 * part's text style with it. The method loads the part's pages by id and reads the layout and cell
 * settings once. It then appends one cell per page, ending a row every `columns` pages, and pads a
 * short last row with empty cells. Finally it closes the table and wraps it in an outer template,
 * and both results go back through the ref parameters.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Oblelor.AccessDataProviders;
using Oblelor.Common;
using Oblelor.Support;

namespace Oblelor.Business
{
    public partial class AppPartHtml
    {
        // Get the part's pages html and the part's text style.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetPartPagesHtml(string partName, PartPagesInfo ppInfo, ref string html, ref string style)
        {
            List<PageInfo> pages = ((DataProvider)GetDatabaseProvider()).GetPageInfosByIds((string)GetPartPageIds(ppInfo));

            int pagesCount = CountPages(pages);
            // A show-columns value of zero falls back to 100, so pages stay on one row unless
            // there are more than 100 of them.
            int columns = GetPartShowCols(ppInfo) != 0 ? GetPartShowCols(ppInfo) : 100;
            string widthStyle = (string)BuildWidthStyle(GetPartTableWidth(ppInfo));
            string alignText = (string)GetAlignTypeText(GetPartAlignType(ppInfo));
            string heightStyle = (string)BuildHeightStyle(GetCellHeight(ppInfo));
            string bgColorStyle = (string)BuildBackgroundColorStyle(GetCellBackgroundColor(ppInfo));
            string bgStyle = (string)BuildBackgroundStyle(GetCellBackgroundImage(ppInfo));
            string spaceImgHtml = (string)BuildImageTag(GetCellSpaceImage(ppInfo), string.Empty, string.Empty);
            // The title prefix image tag is built only when an image is configured; otherwise
            // every cell gets an empty string in that slot.
            string titlePreImgHtml = StringsEqual(GetTitlePreImage2(ppInfo), string.Empty)
                ? string.Empty
                : (string)BuildTitlePreImgTag(GetTitlePreImage2(ppInfo));

            // The opening markup takes only the width style; each page's cell markup is appended
            // to this string inside the loop.
            html = (string)FormatString(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(118048), 1882723435)), widthStyle);

            for (int i = 0; i < pagesCount; i++)
            {
                PageInfo pInfo = pages[i];

                string linkUrl;
                // Link pages link to their own URL, and other pages link to the site URL found by
                // page id.
                if (GetPageType(pInfo) != PageType.LinkPage)
                {
                    // Every page that is not a link page gets its URL from the site URL list,
                    // matched on the page id.
                    linkUrl = (string)ListPagesByPageId(LoadSiteUrls(), GetPageId(pInfo));
                }
                else
                {
                    linkUrl = (string)GetPageUrl(pInfo);
                }
                string target = (string)GetTargetTypeText(GetPageTargetType(pInfo));

                string cellHtml = (string)FormatWithArray(
                    InternString(GetIndexedValue(ProcessMemory.LoadResourceString(117528), 481241836)),
                    new object[] { GetPageName(pInfo), alignText, heightStyle, bgColorStyle, bgStyle, linkUrl, target, titlePreImgHtml });

                // the space image cell between two pages
                if (StringsDiffer(GetCellSpaceImage(ppInfo), string.Empty) && i != pagesCount - 1)
                {
                    cellHtml = (string)ConcatStrings(cellHtml, FormatWithArray(
                        InternString(GetIndexedValue(ProcessMemory.LoadResourceString(117132), 1177896501)),
                        new object[] { spaceImgHtml, alignText, heightStyle, bgColorStyle, bgStyle, linkUrl, target }));
                }

                // The first page gets the row-opening markup in front of it, and other pages get
                // row-end markup after every `columns`th page unless that page is the last. For
                // example, with 7 pages and 3 columns, rows end after i=2 and i=5.
                if (i == 0)
                {
                    // the page is the first row begin
                    cellHtml = (string)ConcatStrings(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(117096), 1048436179)), cellHtml);
                    if (columns == 1)
                    {
                        cellHtml = (string)ConcatStrings(cellHtml, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(117020), 585553972)));
                    }
                }
                else if ((i + 1) % columns == 0 && i + 1 != pagesCount)
                {
                    // the page is a row end
                    cellHtml = (string)ConcatStrings(cellHtml, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(116944), 812898855)));
                }

                html = (string)ConcatStrings(html, cellHtml);
            }

            // fill the last row with empty cells
            if (pagesCount % columns != 0 && pagesCount > columns)
            {
                // With 7 pages and 3 columns, 7 % 3 = 1, so 2 empty cells are added. A single row
                // shorter than `columns` is not padded because of the pagesCount > columns check.
                int emptyCells = columns - pagesCount % columns;
                for (int j = 0; j < emptyCells; j++)
                {
                    html = (string)ConcatStrings(html, FormatWithArray(
                        InternString(GetIndexedValue(ProcessMemory.LoadResourceString(116692), 1876441606)),
                        new object[] { alignText, heightStyle, bgColorStyle, bgStyle }));
                }
            }

            // Two closing markups are appended after any padding cells so that they end the table.
            html = (string)ConcatStrings(html, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(116580), 370827357)));
            html = (string)ConcatStrings(html, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(116624), 991688649)));

            // The random code comes from the part name and fills the first slot of the outer
            // template.
            string randomCode = (string)GenerateRandomCode(partName);
            html = (string)FormatWithArray(
                InternString(GetIndexedValue(ProcessMemory.LoadResourceString(115868), 320171795)),
                new object[]
                {
                    randomCode,
                    html,
                    GetPartTextStyleId(ppInfo),
                    partName,
                    InternString(GetIndexedValue(ProcessMemory.LoadResourceString(116536), 164262009))
                });

            // The style is loaded with the same text style id that was passed to the outer
            // template.
            TextStyleInfo textStyleInfo = (TextStyleInfo)LoadTextStyleInfo(GetDatabaseProvider(), GetPartTextStyleId(ppInfo));
            style = (string)GetTextStyleForPart(textStyleInfo);
        }
    }
}
