/*
 * Builds the HTML for a photo-or-flash page part. Alignment, vertical alignment and a background
 * style come from the part info. A content fragment is then chosen by the photo/flash type. The
 * result is wrapped twice in templates loaded from resources, and the outer template also carries
 * a random code generated from the part name and the part name itself. The output is written
 * through the ref parameter instead of being returned.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Oblelor.Common;
using Oblelor.Business;
using Oblelor.Support;

namespace Oblelor.Business
{
    public partial class AppPartHtml
    {

        /// <summary>
        /// Any incoming value of html is overwritten, and partName feeds both the random code and
        /// the outer template.
        /// </summary>
        public static void GetPartPhotoFlashHtml(string partName, PartPhotoFlashInfo ppInfo, ref string html)
        {
            string alignText = (string)GetAlignTypeText(GetFlashAlignType(ppInfo));
            string vAlignText = (string)GetVAlignTypeText(GetFlashVAlignType(ppInfo));
            string backgroundStyle = (string)BuildBackgroundStyle(GetTableBackgroundImage(ppInfo));
            string content = string.Empty;

            // Type 1 yields an image tag sized by the flash width and height. Type 2 also needs a
            // non-empty flash name. Any other case leaves content empty, but the wrapping below
            // still runs.
            if (GetPhotoFlashType(ppInfo) == 1)
            {
                content = (string)BuildImageTag(GetFlashPhotoName(ppInfo), GetFlashWidth(ppInfo), GetFlashHeight(ppInfo));
            }
            else if (GetPhotoFlashType(ppInfo) == 2 && StringsDiffer(GetFlashName(ppInfo), string.Empty))
            {
                string widthStyle = (string)BuildWidthStyle(GetFlashWidth(ppInfo));
                string heightStyle = (string)BuildHeightStyle(GetFlashHeight(ppInfo));
                // The four pieces are joined in order: site URL, the base site config's file path,
                // a resource fragment, then the flash name.
                string flashUrl = (string)ConcatFourStrings(GetSiteUrl(), GetConfigFilePath(GetBaseSiteConfig()),
                                                            InternString(GetIndexedValue(ProcessMemory.LoadResourceString(123900), 37129276)),
                                                            GetFlashName(ppInfo));
                // Both extra template arguments are filled only when the flash type is 2.
                // Otherwise they stay empty strings.
                string firstParam = GetFlashType(ppInfo) == 2
                    ? (string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(123576), 869284488))
                    : string.Empty;
                string secondParam = GetFlashType(ppInfo) == 2
                    ? (string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(123420), 998157057))
                    : string.Empty;
                content = (string)FormatWithArray(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(120176), 1308308266)),
                                                  new object[] { widthStyle, heightStyle, flashUrl, firstParam, secondParam });
            }

            string randomCode = (string)GenerateRandomCode(partName);
            // The inner wrap combines background, alignments and content. The next call nests this
            // html, with the random code and part name, inside the outer template.
            html = (string)FormatWithArray(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(119228), 841657917)),
                                           new object[] { backgroundStyle, alignText, vAlignText, content });
            html = (string)FormatWithArray(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(118628), 395574451)),
                                           new object[] { randomCode, html, partName,
                                                          InternString(GetIndexedValue(ProcessMemory.LoadResourceString(119144), 37043160)) });
        }

    }
}
