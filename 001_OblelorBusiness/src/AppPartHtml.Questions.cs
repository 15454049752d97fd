/*
 * Builds the markup for a questions part: a table with a title row, one empty cell for each
 * question, and a closing row holding a hidden input with the part name, all wrapped in a div.
 * Each question cell is told apart only by an id or name attribute made from the question name, a
 * random code and the question's position. The style output comes from the part's text style
 * record.
 */
using System.Collections.Generic;
using System.Web;
using Oblelor.Common;

namespace Oblelor.Business
{
    public partial class AppPartHtml
    {
        public static void GetPartQuestionsHtml(string partName, PartQuestionInfo ppInfo, ref string html, ref string style)
        {
            object widthStyle = BuildWidthStyle(GetQuestionTableWidth(ppInfo));
            object cellBgStyle = BuildBackgroundColorStyle(GetQuestionCellBgColor(ppInfo));
            object tableBgStyle = BuildBackgroundColorStyle(GetQuestionTableBgColor(ppInfo));
            object cellBorderStyle = BuildBorderStyle(GetQuestionCellBorderColor(ppInfo));
            object tableBorderStyle = BuildBorderStyle(GetQuestionTableBorderColor(ppInfo));

            // The question list is read straight from the part, and a null list would throw at the
            // Count in the loop.
            List<JsonQuestionInfo> questions = ppInfo.List;

            html = string.Format("<table width=\"100%\" class=\"wordtable_titletop\" style=\"{0}{1}{2}\">", tableBgStyle, tableBorderStyle, widthStyle);

            // One code is made per call and reused in every question attribute, the closing cell
            // and the outer div.
            object code = GenerateRandomCode(partName);

            html += string.Format("<tr width=\"100%\"><td style=\"{1}{2}\">{0}</td></tr>", GetQuestionTitle(ppInfo), cellBgStyle, cellBorderStyle);

            for (int j = 0; j < questions.Count; j++)
            {
                JsonQuestionInfo question = questions[j];

                string ssId = "";

                // Show type 1 marks each cell with a name attribute, and every other type uses id.
                // For a question named q, a code c and index 0, the result is id='q_c_0'. Only the
                // question name is attribute-encoded.
                if (GetQuestionShowType(ppInfo) != 1)
                {
                    ssId = string.Format(" id='{0}_{1}_{2}'", HttpUtility.HtmlAttributeEncode(GetQuestionName(question)), code, j);
                }
                else
                {
                    ssId = string.Format(" name='{0}_{1}_{2}'", HttpUtility.HtmlAttributeEncode(GetQuestionName(question)), code, j);
                }

                // The cell body is left empty, so the attribute is all that identifies it.
                string textHtml = string.Format("<tr><td{0} style=\"{1}{2}\"></td></tr>", ssId, cellBgStyle, cellBorderStyle);

                html += textHtml;
            }

            // The hidden input gets the attribute-encoded part name as its name and id, and the
            // URL-encoded part name as its value.
            html += string.Format("<tr><td id='{0}' style=\"{1}{2}\"><input type=\"hidden\" name=\"{4}\" id=\"{4}\" value=\"{3}\"/></td></tr>",
                                  new object[] { code, cellBgStyle, cellBorderStyle, EncodeUrl(partName), HttpUtility.HtmlAttributeEncode(partName) });

            html += "</table>";

            // The div carries the attribute-encoded part name in _index and the fixed class
            // wordbreak around the whole table.
            html = string.Format("<div id='{0}' class='{3}' _index='{2}'>{1}</div>", new object[] { code, html, HttpUtility.HtmlAttributeEncode(partName), "wordbreak" });

            // The as cast gives null when the loaded object is not a TextStyleInfo.
            TextStyleInfo textStyleInfo = LoadTextStyleInfo(GetDatabaseProvider(), GetQuestionTextStyleId(ppInfo)) as TextStyleInfo;

            style = GetTextStyleForPart(textStyleInfo) as string;
        }
    }
}
