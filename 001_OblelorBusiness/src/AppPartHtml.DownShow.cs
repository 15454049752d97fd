/*
 * Builds the HTML and style text for a page part that shows one downloadable item. It reads an id
 * from the query and loads that item, falling back to the top item. If neither exists, both
 * outputs are emptied. The item's fields and optional left and right cell background styles are
 * filled into text templates. The result is then wrapped with a code derived from the part name,
 * the text style id and the part name, and the style comes from the part's text style record.
 */
using System;
using System.Text;
using Oblelor.Common;
using Oblelor.Support;

namespace Oblelor.Business
{
    public partial class AppPartHtml
    {
        /// <summary>
        /// GetPartDownShowHtml
        /// </summary>
        public static void GetPartDownShowHtml(string partName, PartDownShowInfo ppInfo, ref string html, ref string style)
        {
            int downShowId = GetQueryInt(ReadText(239360, 587219075));
            DownShowInfo dsInfo = (DownShowInfo)QueryDownShowInfoById(GetDatabaseProvider(), downShowId);
            if (dsInfo == null)
            {
                // Used when the query id matches no item.
                dsInfo = (DownShowInfo)QueryDownShowInfoByTop(GetDatabaseProvider());
            }
            if (dsInfo == null)
            {
                // Both lookups failed, so both ref outputs are cleared and the caller gets empty
                // text rather than the values it passed in.
                html = string.Empty;
                style = string.Empty;
                return;
            }

            string leftStyle = string.Empty;
            // A background style fragment is built only for a non-empty colour; otherwise the
            // template receives an empty string.
            if (!StringsEqual(GetLeftCellBgColor(ppInfo), string.Empty))
            {
                leftStyle = (string)CombineStrings(ReadText(248472, 705226299), GetLeftCellBgColor(ppInfo));
            }
            string rightStyle = string.Empty;
            if (!StringsEqual(GetRightCellBgColor(ppInfo), string.Empty))
            {
                rightStyle = (string)CombineStrings(ReadText(248308, 492606398), GetRightCellBgColor(ppInfo));
            }

            DateTime uploadDate = DownShowUploadDate(dsInfo);
            string dateText = uploadDate.ToString(ReadText(248176, 1965559885));
            string sizeText = (string)FormatFileSize(GetDownFileSize(dsInfo));

            StringBuilder builder = new StringBuilder(ReadText(240116, 860989409));
            AppendFormattedText(builder, ReadText(240856, 792753961), new object[]
            {
                DownShowTitle(dsInfo),
                GetFileName(dsInfo),
                sizeText,
                dateText,
                GetDownCount(dsInfo),
                leftStyle,
                rightStyle
            });
            AppendFormattedThree(builder, ReadText(246596, 1987036753), GetSitePath(), DownShowId(dsInfo), GetDownContent(dsInfo));

            html = builder.ToString();

            // The code comes from partName and is the first value of the wrapper template, with
            // the inner body second.
            string code = (string)GenerateRandomCode(partName);
            html = (string)FormatWithArray(ReadText(239380, 1115844093), new object[]
            {
                code,
                html,
                GetTextStyleId(ppInfo),
                partName,
                ReadText(240048, 318619132)
            });

            TextStyleInfo ts = (TextStyleInfo)LoadTextStyleInfo(GetDatabaseProvider(), GetTextStyleId(ppInfo));
            style = (string)GetTextStyleForPart(ts);
        }

        /// <summary>
        /// Loads a resource string by id, takes the entry selected by key and interns it; every
        /// template and literal above comes through here.
        /// </summary>
        private static string ReadText(int id, int key)
        {
            return (string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(id), key));
        }
    }
}
