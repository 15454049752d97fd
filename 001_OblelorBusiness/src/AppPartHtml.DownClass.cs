/*
 * Renders a page part that lists download classes as a grid of cells, returning markup and text
 * style through the two ref parameters. Records are fetched by the ids stored on the part info and
 * each becomes a cell from a resource template. Separators are inserted every colnum cells, a
 * partial last row is padded, and the whole table is wrapped in an outer template keyed by a
 * generated code and the part name.
 */
using System.Collections.Generic;
using Oblelor.Common;
using Oblelor.AccessDataProviders;
using Oblelor.Support;

namespace Oblelor.Business
{
    public partial class AppPartHtml
    {
        public static void GetPartDownClassHtml(string partName, PartDownClassInfo ppInfo, ref string html, ref string style)
        {
            List<DownClassInfo> downClassInfoList = ((DataProvider)GetDatabaseProvider()).GetDownClassInfosByIds((string)DownClassClassIds(ppInfo));
            int len = DownClassListCount(downClassInfoList);
            // A zero column setting falls back to 100, so up to 100 records share one row.
            int colnum = DownClassShowCols(ppInfo) == 0 ? 100 : DownClassShowCols(ppInfo);

            string widthStyle = (string)BuildWidthStyle(DownClassTableWidth(ppInfo));
            string alignText = (string)GetAlignTypeText(DownClassAlignType(ppInfo));
            string heightStyle = (string)BuildHeightStyle(DownClassCellHeight(ppInfo));
            string titlePreImg = (string)BuildTitlePreImgTag(DownClassTitlePreImg(ppInfo));
            string bgStyle = (string)BuildBackgroundStyle(DownClassCellBgImg(ppInfo));

            // Markup starts from an opening template filled with the width style; every later step
            // appends to or wraps this string.
            html = (string)FormatWithArg(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(225976), 2060709230)), widthStyle);

            for (int i = 0; i < len; i++)
            {
                DownClassInfo downClassInfo = downClassInfoList[i];

                // Default link markup is kept when no link page is set; otherwise the link is
                // built from the site urls, that page id and the record's id.
                string linkHtml = (string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(225876), 1671059755));
                if (DownClassLinkPageId(ppInfo) != 0)
                    linkHtml = (string)ShowDownList2(LoadSiteUrls(), DownClassLinkPageId(ppInfo), DownClassId(downClassInfo));

                string cellHtml = (string)FormatWithArray(
                    InternString(GetIndexedValue(ProcessMemory.LoadResourceString(225512), 1763238409)),
                    new object[] { DownClassName(downClassInfo), alignText, heightStyle, titlePreImg, bgStyle, linkHtml });

                if (i == 0)
                {
                    // Only the first cell gets this prefix; with a single column it also takes the
                    // closing suffix here.
                    cellHtml = (string)ConcatStrings(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(225476), 1587402122)), cellHtml);
                    if (colnum == 1)
                        cellHtml = (string)ConcatStrings(cellHtml, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(225400), 1651860619)));
                }
                else if ((i + 1) % colnum == 0 && i + 1 != len)
                {
                    // The separator follows every colnum-th cell except the last: with colnum 3
                    // and len 6 it comes after i=2 only.
                    cellHtml = (string)ConcatStrings(cellHtml, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(225324), 1052426722)));
                }

                html = (string)ConcatStrings(html, cellHtml);
            }

            // Padding only happens when the last row is partial and there is more than one row:
            // len 7, colnum 3 gives 3-1=2 empty cells, while len 2 gives none.
            if (len % colnum != 0 && len > colnum)
            {
                int emptyCount = colnum - len % colnum;
                for (int j = 0; j < emptyCount; j++)
                {
                    html = (string)ConcatStrings(html, FormatMessageTriple(
                        InternString(GetIndexedValue(ProcessMemory.LoadResourceString(225136), 106090576)), alignText, heightStyle));
                }
            }

            html = (string)ConcatStrings(html, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(225024), 1219180141)));
            html = (string)ConcatStrings(html, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(225068), 215473549)));

            // The generated code and the same text style id also used for the style output fill
            // the outer wrapper.
            string randomCode = (string)GenerateRandomCode(partName);
            html = (string)FormatWithArray(
                InternString(GetIndexedValue(ProcessMemory.LoadResourceString(224280), 493410258)),
                new object[]
                {
                    randomCode,
                    html,
                    DownClassTextStyleId(ppInfo),
                    partName,
                    InternString(GetIndexedValue(ProcessMemory.LoadResourceString(224948), 1845158113))
                });

            TextStyleInfo styleInfo = (TextStyleInfo)LoadTextStyleInfo(GetDatabaseProvider(), DownClassTextStyleId(ppInfo));
            style = (string)GetTextStyleForPart(styleInfo);
        }
    }
}
