/*
 * Builds the HTML for a friend-link block: a grid table with one cell per link, each showing
 * either the link's photo or its HTML-encoded name. Column count, widths, colours and borders come
 * from the part's settings, and every markup fragment is a template loaded from resources and
 * filled by index. Cells are appended in list order, with row breaks inserted by position and the
 * last row padded with empty cells. The finished table is then wrapped with a code generated from
 * the part name, and the result is returned through the ref parameter.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Oblelor.Common;
using Oblelor.Support;
using System.Collections;

namespace Oblelor.Business
{
    public partial class AppPartHtml
    {
        /// <summary>
        /// FriendLink首页
        /// </summary>
        public static void GetPartFriendLinkHtml(string partName, PartFriendLinkInfo ppInfo, ref string html)
        {
            //每行显示列数
            int iCount = GetFriendLinkShowCols(ppInfo) == 0 ? 100 : GetFriendLinkShowCols(ppInfo);

            // Each style setting is first turned into a style fragment, so the templates below
            // only insert ready-made text.
            string tableWidth = (string)BuildWidthStyle(GetFriendLinkTableWidth(ppInfo));
            string cellBgColor = (string)BuildBackgroundColorStyle(GetFriendLinkCellBgColor(ppInfo));
            string tableBgColor = (string)BuildBackgroundColorStyle(GetFriendLinkTableBgColor(ppInfo));
            string cellBorder = (string)BuildBorderStyle(GetFriendLinkCellBorderColor(ppInfo));
            string tableBorder = (string)BuildBorderStyle(GetFriendLinkTableBorderColor(ppInfo));

            IList<JsonFriendLinkInfo> ipSList = ppInfo.List;
            int iEndNum = CountFriendLinks(ipSList);

            // The table template receives the table's background, border and width; the cells are
            // appended directly after it.
            html = (string)FormatFourArgs(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(135148), 1096248327)), tableBgColor, tableBorder, tableWidth);

            JsonFriendLinkInfo tpJson = null;

            for (int j = 0; j < iEndNum; j++)
            {
                tpJson = ipSList[j];

                string photoHtml = (string)BuildImageResourceTag(GetFriendLinkPhotoName(tpJson), GetFriendLinkPhotoWidth(ppInfo), GetFriendLinkPhotoHeight(ppInfo));
                // A default link target is used unless the stored URL passes all three checks
                // below; an accepted URL is attribute-encoded before it is inserted into the
                // markup.
                string linkUrl = (string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(135048), 883647837));
                if (StringsDiffer(ToLowerText(GetFriendLinkUrl(tpJson)), string.Empty)
                    && StringsDiffer(ToLowerText(GetFriendLinkUrl(tpJson)), InternString(GetIndexedValue(ProcessMemory.LoadResourceString(134988), 1358997795)))
                    && IsWebLink((string)GetFriendLinkUrl(tpJson)))
                {
                    linkUrl = HttpUtility.HtmlAttributeEncode((string)GetFriendLinkUrl(tpJson));
                }

                string linkValue;
                // Show type 1 displays the link name as HTML-encoded text; any other value
                // displays the photo tag.
                if (GetFriendLinkShowType(ppInfo) != 1)
                {
                    linkValue = (string)FormatMessageTriple(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(134388), 964047721)), photoHtml, linkUrl);
                }
                else
                {
                    linkValue = (string)FormatMessageTriple(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(134688), 1896148815)), HttpUtility.HtmlEncode((string)GetFriendLinkName(tpJson)), linkUrl);
                }

                string partHtml = (string)FormatFourArgs(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(134112), 866275150)), linkValue, cellBgColor, cellBorder);  //区块Html

                // The first cell gets an opening prefix, plus a closing fragment when there is one
                // column. After that, a break follows every iCount-th cell except the last one.
                // With 7 links and 3 columns, breaks follow j=2 and j=5 but not j=6.
                if (j == 0)
                {
                    partHtml = (string)ConcatStrings(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(134076), 1349587785)), partHtml);
                    if (iCount == 1)
                    {
                        partHtml = (string)ConcatStrings(partHtml, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(134000), 1725508422)));
                    }
                }
                else if ((j + 1) % iCount == 0 && j + 1 != iEndNum)
                {
                    partHtml = (string)ConcatStrings(partHtml, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(133924), 1419118163)));
                }

                html = (string)ConcatStrings(html, partHtml);
            }

            //补齐最后一行
            if (iEndNum % iCount != 0 && iEndNum > iCount)
            {
                // Padding happens only when there is more than one row. With 7 links and 3
                // columns, 7 % 3 = 1, so 2 empty cells are added; 2 links in 3 columns get none.
                int emptyNum = iCount - iEndNum % iCount;
                for (int i = 0; i < emptyNum; i++)
                {
                    html = (string)ConcatStrings(html, FormatMessageTriple(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(133616), 484532593)), cellBgColor, cellBorder));
                }
            }

            html = (string)ConcatStrings(html, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(133572), 2054285977)));
            html = (string)ConcatStrings(html, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(133504), 1760419774)));

            // The random code derived from the part name goes into the outer wrapper together with
            // the table HTML and the part name.
            string code = (string)GenerateRandomCode(partName);
            html = (string)FormatWithArray(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(132904), 1236254702)),
                new object[] { code, html, partName, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(133420), 1770270743)) });
        }

        /// <summary>
        /// Absolute URLs pass only with the http or https scheme. Relative ones pass when they
        /// contain no colon, or when a '/', '?' or '#' comes before the first colon, so the colon
        /// cannot mark a scheme.
        /// </summary>
        private static bool IsWebLink(string url)
        {
            if (url == null)
            {
                return false;
            }
            Uri uri;
            if (!Uri.TryCreate(url.Trim(), UriKind.RelativeOrAbsolute, out uri))
            {
                return false;
            }
            if (uri.IsAbsoluteUri)
            {
                return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps;
            }
            int colon = url.IndexOf(':');
            int separator = url.IndexOfAny(new[] { '/', '?', '#' });
            return colon < 0 || (separator >= 0 && separator < colon);
        }
    }
}
