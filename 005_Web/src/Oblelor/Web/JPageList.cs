/*
 * Serves an admin-only JSON endpoint for page records, where the posted "action" field picks one
 * branch that reads, reorders, updates or deletes a PageInfo through DatabaseProvider. Each branch
 * writes a JSON reply built by string concatenation, with status in "issuss". All form fields are
 * read up front, though each branch uses only some of them. Updates load the stored record by id,
 * change the fields that branch owns, then pass the whole record to UpdatePageInfo, so other
 * fields keep their stored values.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.Script.Serialization;

using Oblelor.Business;
using Oblelor.Common;
using Oblelor.AccessDataProviders;

namespace Oblelor.Web
{

    public partial class JPageList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The admin check runs before any form data is read, so a non-admin request never
            // reaches the database calls.
            bool isAdmin = Users.IsAdminLogin();
            if (!isAdmin)
            {
                // The reply carries the integer value of EnumIssuss.UserNotLogin as a string, and
                // the return stops any branch below from writing a second reply.
                ResponseHelper.WriteEnd("{\"issuss\":\"" + ((int)EnumIssuss.UserNotLogin).ToString() + "\"}");
                return;
            }

            string strJsonList = Request.Form["txtJson"];
            string action = Request.Form["action"];
            // pageid is the record key for every branch except "order", which takes its ids from
            // the JSON list instead.
            int pageid = RequestHelper.GetIntForm("pageid");
            string pagename = Request.Form["pagename"];
            int pageheader = RequestHelper.GetIntForm("pageheader");
            int pagefooter = RequestHelper.GetIntForm("pagefooter");
            string pagecontent = Request.Form["pagecontent"];
            string script = string.Empty;
            // A missing or unparseable seotype field becomes false; it is used only by "saveseo".
            bool SeoType = TypeParse.StrToBool(Request.Form["seotype"], false);
            string pagetitle = RequestHelper.GetStringForm("pagetitle");
            string pagekeyword = RequestHelper.GetStringForm("pagekeyword");
            string pageDescription = RequestHelper.GetStringForm("pagedescription");
            string pageurl = RequestHelper.GetStringForm("pageurl");
            PageInfo pageinfo = null;

            // The action match uses C# string equality, so it is ordinal and case-sensitive:
            // "Order" falls through to the final else.
            if (action == "order")
            {
                System.Web.Script.Serialization.JavaScriptSerializer Serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                // txtJson holds a JSON array, and each element is deserialized into one
                // JsonPageInfo.
                List<JsonPageInfo> pageInfolist = Serializer.Deserialize<List<JsonPageInfo>>(strJsonList);

                foreach (JsonPageInfo jpi in pageInfolist)
                {
                    // Each entry does its own load and update, so a list of three entries costs
                    // three reads and three writes, changing only DefaultType, OrderID and
                    // TargetType.
                    PageInfo orderinfo = DatabaseProvider.GetInstance().GetPageInfoByID(jpi.PageID);
                    orderinfo.DefaultType = jpi.DefaultType;
                    orderinfo.OrderID = jpi.OrderID;
                    orderinfo.TargetType = jpi.TargetType;
                    DatabaseProvider.GetInstance().UpdatePageInfo(orderinfo);
                }

                script = "{\"issuss\":\"1\"}";
                Response.Write(script);
            }
            else if (action == "del")
            {
                // The reply is "1" once the delete call returns; its result is not inspected.
                DatabaseProvider.GetInstance().DelPageInfoByID(pageid);
                Response.Write("{\"issuss\":\"1\"}");
            }
            else if (action == "get")
            {
                pageinfo = DatabaseProvider.GetInstance().GetPageInfoByID(pageid);
                if (pageinfo != null)
                {
                    string content = pageinfo.PageContent;
                    // Content is encoded with Public.HtmlJsonEncode, the counterpart of the
                    // HtmlJsonDecode applied when "save" stores it.
                    content = Public.HtmlJsonEncode(content);
                    // Numeric ids are also written as quoted strings.
                    Response.Write("{\"issuss\":\"1\",\"pageid\":\"" + pageinfo.PageID
                        + "\",\"pagename\":\"" + HttpUtility.JavaScriptStringEncode(pageinfo.PageName)
                        + "\",\"pageheader\":\"" + pageinfo.PageHeadID
                        + "\",\"pagefooter\":\"" + pageinfo.PageFootID
                        + "\",\"pagecontent\":\"" + content + "\"}");
                }
                else
                {
                    Response.Write("{\"issuss\":\"0\"}");
                }
            }
            else if (action == "getseo")
            {
                pageinfo = DatabaseProvider.GetInstance().GetPageInfoByID(pageid);
                // The bool is sent as the text "True" or "False".
                string seo = (pageinfo.SeoType ? "True" : "False");
                Response.Write("{\"issuss\":\"1\",\"seotype\":\"" + seo
                    + "\",\"pagetitle\":\"" + HttpUtility.JavaScriptStringEncode(pageinfo.PageTitle)
                    + "\",\"pagekeyword\":\"" + HttpUtility.JavaScriptStringEncode(pageinfo.PageKeyword)
                    + "\",\"pagedescription\":\"" + HttpUtility.JavaScriptStringEncode(pageinfo.PageDescription) + "\"}");
            }
            else if (action == "geturl")
            {
                pageinfo = DatabaseProvider.GetInstance().GetPageInfoByID(pageid);
                Response.Write("{\"issuss\":\"1\",\"pagename\":\"" + HttpUtility.JavaScriptStringEncode(pageinfo.PageName)
                    + "\",\"pageurl\":\"" + HttpUtility.JavaScriptStringEncode(pageinfo.PageUrl) + "\"}");
            }
            else if (action == "saveseo")
            {
                pageinfo = DatabaseProvider.GetInstance().GetPageInfoByID(pageid);
                // Only the four SEO fields change here; name, url and content keep their stored
                // values.
                pageinfo.SeoType = SeoType;
                pageinfo.PageTitle = pagetitle;
                pageinfo.PageKeyword = pagekeyword;
                pageinfo.PageDescription = pageDescription;
                DatabaseProvider.GetInstance().UpdatePageInfo(pageinfo);
                Response.Write("{\"issuss\":\"1\"}");
            }
            else if (action == "saveurl")
            {
                pageinfo = DatabaseProvider.GetInstance().GetPageInfoByID(pageid);
                pageinfo.PageName = pagename;
                pageinfo.PageUrl = pageurl;
                DatabaseProvider.GetInstance().UpdatePageInfo(pageinfo);
                Response.Write("{\"issuss\":\"1\"}");
            }
            else if (action == "save")
            {
                pageinfo = DatabaseProvider.GetInstance().GetPageInfoByID(pageid);
                pageinfo.PageName = pagename;
                pageinfo.PageHeadID = pageheader;
                pageinfo.PageFootID = pagefooter;
                // The posted content is decoded before storage, matching the encoding the "get"
                // branch sends out.
                pageinfo.PageContent = Public.HtmlJsonDecode(pagecontent);
                DatabaseProvider.GetInstance().UpdatePageInfo(pageinfo);
                // The stored name is echoed back in the reply.
                Response.Write("{\"issuss\":\"1\",\"pagename\":\"" + HttpUtility.JavaScriptStringEncode(pageinfo.PageName) + "\"}");
            }
            else
            {
                // Unknown or missing actions report "0" without touching the database.
                Response.Write("{\"issuss\":\"0\"}");
            }
        }
    }

}
