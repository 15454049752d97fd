/*
 * Handles admin-only form posts that manage product-class part records and answers each with one
 * JSON string. Page_Load reads the cmd, jvalue, pid and type fields and dispatches on cmd: add,
 * save and del write through DatabaseProvider, code returns stored text, and preview and view only
 * read. Save, preview and view share one rendering path: PartProductClassInfo comes from jvalue or
 * stored JCodes, AppPartHtml.GetPartProductClassHtml fills two ref strings, Public.HtmlJsonEncode
 * encodes both, and the parts are concatenated. An unrecognised cmd falls through to an error
 * message.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using Oblelor.Common;
using Oblelor.Common.Config;
using Oblelor.Business;
using Oblelor.AccessDataProviders;
using System.Web.Script.Serialization;

namespace Oblelor.Web
{
    /// <summary>
    /// IRequiresSessionState is a marker interface that makes ASP.NET load read-write session state
    /// for each request to this page.
    /// </summary>
    public class JPartProductClass : Page, IRequiresSessionState
    {
        /// <summary>
        /// The cast throws InvalidCastException if the configured profile object is not a
        /// DefaultProfile.
        /// </summary>
        protected DefaultProfile Profile
        {
            get { return (DefaultProfile)Context.Profile; }
        }

        protected System.Web.HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Non-admins get a script that alerts and navigates back, and the return stops every
            // command below from running.
            if (!Users.IsAdminLogin())
            {
                string strView = string.Intern("<script>alert(\"当前页面需要管理员权限才能访问！如果您是管理员，请先登录！\");window.history.back();</script>");
                ResponseHelper.WriteEnd(strView);
                return;
            }
            
            // Comparisons below are ordinal and case-sensitive, so "Add" or a missing cmd (null)
            // matches no branch.
            string sCmd = Request.Form[string.Intern("cmd")];
            string jvalue = RequestHelper.GetStringForm(string.Intern("jvalue"));
            string sPId = RequestHelper.GetStringForm(string.Intern("pid"));
            int iPartType = RequestHelper.GetIntForm(string.Intern("type"));
            
            // This message is written unchanged when cmd matches none of the branches.
            string sMessage = "{ \"error\": \"未知参数...\"}"; 
            JavaScriptSerializer sr = new JavaScriptSerializer();
            if (sCmd == string.Intern("add"))
            {
                //新建记录
                PartInfo partInfo = new PartInfo();
                // Any integer casts to PartType, including values outside its named members.
                partInfo.PartType = (PartType)iPartType;
                // The pid field is stored as the part's name, which save, code, view and del later
                // use for lookup.
                partInfo.PartName = sPId;
                partInfo.JCodes = jvalue;
                DatabaseProvider.GetInstance().AddPartInfo(partInfo);

                sMessage = string.Intern("{\"success\": \"yes\"}");
            }
            else if (sCmd == string.Intern("save"))
            {
                //保存JPart记录
                PartInfo partInfo = DatabaseProvider.GetInstance().GetPartInfoByName(sPId);
                // The raw jvalue is stored before rendering, so view later deserializes exactly
                // what was last saved.
                partInfo.JCodes = jvalue;
                DatabaseProvider.GetInstance().UpdatePartInfo(partInfo);

                PartProductClassInfo partProductClassInfo = sr.Deserialize<PartProductClassInfo>(jvalue);

                string resClassTable = string.Empty;
                string resClassJson = string.Empty;
                
                AppPartHtml.GetPartProductClassHtml(sPId, partProductClassInfo, ref resClassTable, ref resClassJson);
                
                resClassTable = Public.HtmlJsonEncode(resClassTable);
                resClassJson = Public.HtmlJsonEncode(resClassJson);
                
                string[] resMsg = new string[5];
                // The five elements are prefix, table, separator, tableJson and suffix; with table
                // "a" and tableJson "b" the result is {"success": "yes", "table": "a",
                // "tableJson": "b"}.
                resMsg[0] = string.Intern("{\"success\": \"yes\", \"table\": \"");
                // Element 1 is written as the quoted value of the table key, so it must already be
                // JSON-encoded for the message to stay valid JSON.
                resMsg[1] = resClassTable;
                resMsg[2] = string.Intern("\", \"tableJson\": \"");
                resMsg[3] = resClassJson;
                resMsg[4] = string.Intern("\"}");
                
                sMessage = string.Concat(resMsg);
            }
            else if (sCmd == string.Intern("code"))
            {
                PartInfo partInfo = DatabaseProvider.GetInstance().GetPartInfoByName(sPId);
                string sCodes = partInfo.JCodes;
                // Site URL and configured file path are joined with no separator, so any slash
                // between them must come from the values themselves.
                string sUrl = string.Format(string.Intern("{0}{1}"), SiteHelper.SiteUrl, SiteBaseConfigs.GetBaseConfig().FilePath);

                string[] resMsg = new string[5];
                resMsg[0] = string.Intern("{\"success\": \"yes\", \"url\": \"");
                resMsg[1] = sUrl;
                resMsg[2] = string.Intern("\", \"code\": \"");
                // JavaScriptStringEncode escapes quotes and backslashes in the stored code so it
                // can sit inside a JSON string value.
                resMsg[3] = HttpUtility.JavaScriptStringEncode(sCodes);
                resMsg[4] = string.Intern("\"}");

                sMessage = string.Concat(resMsg);
            }
            else if (sCmd == string.Intern("preview"))
            {
                // Preview renders straight from the posted jvalue and reads or writes no database
                // record.
                PartProductClassInfo partProductClassInfo = sr.Deserialize<PartProductClassInfo>(jvalue);

                string resClassTable = string.Empty;
                string resClassJson = string.Empty;

                AppPartHtml.GetPartProductClassHtml(sPId, partProductClassInfo, ref resClassTable, ref resClassJson);

                resClassTable = Public.HtmlJsonEncode(resClassTable);
                resClassJson = Public.HtmlJsonEncode(resClassJson);

                string[] resMsg = new string[5];
                resMsg[0] = string.Intern("{\"success\": \"yes\", \"table\": \"");
                resMsg[1] = resClassTable;
                resMsg[2] = string.Intern("\", \"tableJson\": \"");
                resMsg[3] = resClassJson;
                resMsg[4] = string.Intern("\"}");

                sMessage = string.Concat(resMsg);
            }
            else if (sCmd == string.Intern("view"))
            {
                //查看JPart记录
                PartInfo partInfo = DatabaseProvider.GetInstance().GetPartInfoByName(sPId);
                // View renders from the stored JCodes instead of the request, showing the last
                // saved state.
                PartProductClassInfo partJson = sr.Deserialize<PartProductClassInfo>(partInfo.JCodes);
                
                string resClassTable = string.Empty;
                string resClassJson = string.Empty;
                
                AppPartHtml.GetPartProductClassHtml(sPId, partJson, ref resClassTable, ref resClassJson);
                
                resClassTable = Public.HtmlJsonEncode(resClassTable);
                resClassJson = Public.HtmlJsonEncode(resClassJson);
                
                string[] resMsg = new string[5];
                resMsg[0] = string.Intern("{\"success\": \"yes\", \"table\": \"");
                resMsg[1] = resClassTable;
                resMsg[2] = string.Intern("\", \"tableJson\": \"");
                resMsg[3] = resClassJson;
                resMsg[4] = string.Intern("\"}");
                
                sMessage = string.Concat(resMsg);
            }
            else if (sCmd == string.Intern("del"))
            {
                //删除JPart记录
                DatabaseProvider.GetInstance().DelPartInfoByName(sPId);
                // With elements 1 and 3 empty the result is {"success": "yes", "msg": ""}.
                string[] resMsg = new string[5];
                resMsg[0] = string.Intern("{\"success\": \"yes\"");
                resMsg[1] = string.Empty;
                resMsg[2] = string.Intern(", \"msg\": \"");
                resMsg[3] = string.Empty;
                resMsg[4] = string.Intern("\"}");
                
                sMessage = string.Concat(resMsg);
            }
            

            // Every path that passes the admin check ends here, writing exactly one message chosen
            // above.
            Response.Write(sMessage);
        }
    }
}
