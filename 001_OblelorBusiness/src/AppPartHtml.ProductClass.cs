/*
 * Builds the HTML and style text for a product-class part. It loads the configured classes from
 * the database and formats one cell per class, sharing the width, alignment, height, title-image
 * and background pieces. It adds row breaks according to the column count and pads a partial last
 * row with empty cells. The result is then wrapped with a generated code, the part name and the
 * text style id. Both outputs replace whatever the caller passed in through the ref parameters.
 */
namespace Oblelor.Business
{
    using Oblelor.AccessDataProviders;
    using Oblelor.Common;
    using Oblelor.Support;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Web;

    public partial class AppPartHtml
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetPartProductClassHtml(string partName, PartProductClassInfo ppInfo, ref string html, ref string style)
        {
            List<ProductClassInfo> productClassInfosByIds = DatabaseProvider.GetInstance().GetProductClassInfosByIds(ppInfo.ClassIds);
            int classCount = CountProductClasses(productClassInfosByIds);
            // A column setting of zero falls back to 100, so the modulo arithmetic below never
            // divides by zero and most lists stay on a single row.
            int columns = (GetProductClassShowCols(ppInfo) != 0) ? GetProductClassShowCols(ppInfo) : 100;
            string widthStyle = (string)BuildWidthStyle(GetProductClassTableWidth(ppInfo));
            string alignText = (string)GetAlignTypeText(GetProductClassAlignType(ppInfo));
            string heightStyle = (string)BuildHeightStyle(GetProductClassCellHeight(ppInfo));
            string titlePreImg = (string)BuildTitlePreImgTag(GetProductClassTitlePreImage(ppInfo));
            string backgroundStyle = (string)BuildBackgroundStyle(GetProductClassCellBgImage(ppInfo));
            html = string.Format((string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(143796), 309572237)), widthStyle);
            for (int i = 0; i < classCount; i++)
            {
                ProductClassInfo info = productClassInfosByIds[i];
                string linkUrl = (string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(143696), 2020812405));
                // With no link page id, the cell keeps the fixed resource link loaded above.
                if (GetProductClassLinkPageId(ppInfo) != 0)
                {
                    linkUrl = (string)ListProductsByPage(LoadSiteUrls(), GetProductClassLinkPageId(ppInfo), GetProductClassId(info));
                }
                string cellHtml = string.Format((string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(143332), 1093801252)), new object[] { GetProductClassName(info), alignText, heightStyle, titlePreImg, backgroundStyle, linkUrl });
                // The first cell gets a prefix. With one column it also gets an extra suffix,
                // because the else branch that appends the separator never runs for the first
                // item.
                if (i == 0)
                {
                    cellHtml = (string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(143296), 1816410098)) + cellHtml;
                    if (columns == 1)
                    {
                        cellHtml = cellHtml + (string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(143220), 1603869569));
                    }
                }
                else if (((i + 1) % columns == 0) && (i + 1 != classCount))
                {
                    // The separator follows every columns-th cell except the last item.
                    cellHtml = cellHtml + (string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(143144), 1222097519));
                }
                html = html + cellHtml;
            }
            // Padding happens only when the last row is partial and there is more than one row.
            // For example, 7 classes in 3 columns gives 3 - 7 % 3 = 2 empty cells, while 2 classes
            // in 3 columns get none.
            if ((classCount % columns != 0) && (classCount > columns))
            {
                int emptyCells = columns - classCount % columns;
                for (int j = 0; j < emptyCells; j++)
                {
                    html = html + string.Format((string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(142956), 780568845)), alignText, heightStyle);
                }
            }
            html = html + (string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(142844), 1435753047));
            html = html + (string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(142888), 587771811));
            string code = (string)GenerateRandomCode(partName);
            // The generated code fills the first placeholder and the assembled cells fill the
            // second, so the earlier html is consumed here as an argument.
            html = string.Format((string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(142076), 667150722)), new object[] { code, html, GetProductClassTextStyleId(ppInfo), partName, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(142744), 1061887841)) });
            // The style comes from the same text style id that was passed into the wrapper above.
            TextStyleInfo textStyleInfo = (TextStyleInfo)LoadTextStyleInfo(DatabaseProvider.GetInstance(), GetProductClassTextStyleId(ppInfo));
            style = (string)GetTextStyleForPart(textStyleInfo);
        }
    }
}
