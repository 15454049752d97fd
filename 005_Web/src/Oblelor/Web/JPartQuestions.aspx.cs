/*
 * Handles admin AJAX posts for question parts: the posted opType picks one branch, which reads
 * form fields, may load, add, update or delete a PartInfo through DatabaseProvider, and writes one
 * single-quoted JSON-like string. The save, preview and render branches share one rendering path:
 * deserialize JCodes into PartQuestionInfo, let AppPartHtml.GetPartQuestionsHtml fill question and
 * option HTML, then HtmlJsonEncode both before splicing them into the reply. Replies carry result
 * 0 on success, 1 for a non-admin caller and 2 for an unknown opType.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using Oblelor.Business;
using Oblelor.Common;
using Oblelor.AccessDataProviders;
using System.Web.Script.Serialization;


namespace Oblelor.Web
{
    public partial class JPartQuestions : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Non-admin callers are sent result 1 before any operation is looked at.
            if (!Users.IsAdminLogin())
            {
                ResponseHelper.WriteEnd("{'result': 1}");
            }

            // opType comes straight from Request.Form while every other field goes through
            // RequestHelper; a missing opType matches no branch and falls to result 2.
            string opType = Request.Form["opType"];
            string json = RequestHelper.GetStringForm("json");
            string pname = RequestHelper.GetStringForm("p");
            int ptype = RequestHelper.GetIntForm("pt");
            string lastIndex = RequestHelper.GetStringForm("last");
            string rowIndex = RequestHelper.GetStringForm("idx");
            string questionName = RequestHelper.GetStringForm("qname");
            string questionText = RequestHelper.GetStringForm("qtext");
            string jQuestion = string.Empty, jSelectOptions = string.Empty;
            string jsonString = string.Empty;
            JavaScriptSerializer jss = new JavaScriptSerializer();
            PartInfo partInfo;
            PartQuestionInfo pq;

            // The posted json is stored unchanged as JCodes, with no parsing, so a malformed body
            // is only noticed when a later load or render deserializes it.
            if (opType == "add")
            {
                partInfo = new PartInfo();
                partInfo.PartType = (PartType)ptype;
                partInfo.PartName = pname;
                partInfo.JCodes = json;
                DatabaseProvider.GetInstance().AddPartInfo(partInfo);
                Response.Write("{'result': 0}");
            }
            else if (opType == "save")
            {
                // Save writes the new JCodes first and then renders the same json, so the HTML the
                // client gets matches what is now stored.
                partInfo = DatabaseProvider.GetInstance().GetPartInfoByName(pname);
                partInfo.JCodes = json;
                DatabaseProvider.GetInstance().UpdatePartInfo(partInfo);
                pq = jss.Deserialize<PartQuestionInfo>(json);
                jQuestion = string.Empty;
                jSelectOptions = string.Empty;
                AppPartHtml.GetPartQuestionsHtml(pname, pq, ref jQuestion, ref jSelectOptions);
                jQuestion = Public.HtmlJsonEncode(jQuestion);
                jSelectOptions = Public.HtmlJsonEncode(jSelectOptions);
                // Both fragments are HtmlJsonEncoded just above because they are placed inside
                // single-quoted values of a hand-built string, not serialized.
                jsonString = string.Concat(new string[] { "{'result': 0, 'html': '", jQuestion, "', 'htmlOption': '", jSelectOptions, "'}" });
                Response.Write(jsonString);
            }
            else if (opType == "load")
            {
                partInfo = DatabaseProvider.GetInstance().GetPartInfoByName(pname);
                string jCodes = partInfo.JCodes;
                // jCodes is written into the reply unquoted as the 'json' value, so the client
                // receives the stored structure itself rather than a string.
                pq = jss.Deserialize<PartQuestionInfo>(partInfo.JCodes);
                // count starts at 1 and grows once per question, so the reply's 'count' is one
                // past the number of items: three questions get data-index 1, 2, 3 and count 4.
                int count = 1;
                var answerStr = new System.Text.StringBuilder();
                foreach (var k in pq.List)
                {
                    answerStr.AppendFormat("<li data-index='{0}'>{1}: {2}</li>", count, HttpUtility.HtmlEncode(k.QuestionName), HttpUtility.HtmlEncode(Convert.ToString(k.VoteCount)));
                    count++;
                }

                jsonString = string.Concat(new object[] { "{'result': 0, 'json': ", jCodes, ", 'voteCount': '", Public.HtmlJsonEncode(answerStr.ToString()), "', 'count': ", count, "}" });
                Response.Write(jsonString);
            }
            else if (opType == "preview")
            {
                // Preview renders the posted json without reading or writing the database, letting
                // the client see unsaved edits.
                pq = jss.Deserialize<PartQuestionInfo>(json);
                jQuestion = string.Empty;
                jSelectOptions = string.Empty;
                AppPartHtml.GetPartQuestionsHtml(pname, pq, ref jQuestion, ref jSelectOptions);
                jQuestion = Public.HtmlJsonEncode(jQuestion);
                jSelectOptions = Public.HtmlJsonEncode(jSelectOptions);
                jsonString = string.Concat(new string[] { "{'result': 0, 'html': '", jQuestion, "', 'htmlOption': '", jSelectOptions, "'}" });
                Response.Write(jsonString);
            }
            else if (opType == "render")
            {
                // Render uses the stored JCodes for pname rather than any posted json.
                partInfo = DatabaseProvider.GetInstance().GetPartInfoByName(pname);
                pq = jss.Deserialize<PartQuestionInfo>(partInfo.JCodes);
                jQuestion = string.Empty;
                jSelectOptions = string.Empty;
                AppPartHtml.GetPartQuestionsHtml(pname, pq, ref jQuestion, ref jSelectOptions);
                jQuestion = Public.HtmlJsonEncode(jQuestion);
                jSelectOptions = Public.HtmlJsonEncode(jSelectOptions);
                jsonString = string.Concat(new string[] { "{'result': 0, 'html': '", jQuestion, "', 'htmlOption': '", jSelectOptions, "'}" });
                Response.Write(jsonString);
            }
            else if (opType == "addRow")
            {
                // The new row index is one past the client's last index: last "4" gives 5; an
                // empty or non-numeric value makes int.Parse throw FormatException.
                int index = int.Parse(lastIndex) + 1;
                var rowStr = new System.Text.StringBuilder();
                rowStr.AppendFormat("<tr data-index='{0}'><td>{1}</td><td>{2}</td></tr>", index, HttpUtility.HtmlEncode(questionName), HttpUtility.HtmlEncode(questionText));
                jsonString = string.Concat(new object[] { "{'result': 0, 'index': ", index, ", 'html': '", Public.HtmlJsonEncode(rowStr.ToString()), "'}" });
                Response.Write(jsonString);
            }
            else if (opType == "editRow")
            {
                // editRow reuses the client's row index unchanged so the returned row can replace
                // the existing one with the same data-index.
                int index = int.Parse(rowIndex);
                var rowStr = new System.Text.StringBuilder();
                rowStr.AppendFormat("<tr data-index='{0}'><td>{1}</td><td>{2}</td></tr>", index, HttpUtility.HtmlEncode(questionName), HttpUtility.HtmlEncode(questionText));
                jsonString = string.Concat(new object[] { "{'result': 0, 'index': ", index, ", 'html': '", Public.HtmlJsonEncode(rowStr.ToString()), "'}" });
                Response.Write(jsonString);
            }
            else if (opType == "delete")
            {
                // Only the name is needed; the reply is result 0 with no check shown of whether a
                // part was removed.
                DatabaseProvider.GetInstance().DelPartInfoByName(pname);
                jsonString = "{'result': 0}";
                Response.Write(jsonString);
            }
            else
            {
                Response.Write("{'result': 2}");
            }
        }
    }
}
