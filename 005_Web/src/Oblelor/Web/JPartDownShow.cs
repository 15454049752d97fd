/*
 * Handles admin form posts that add, update, render, view and delete named parts of the down-show
 * kind, picking the operation from the "do" form field. A part's node data travels as a JSON
 * string in "jcodes". That string is stored as-is on the part record. For rendering it is
 * deserialized into a PartDownShowInfo and passed to AppPartHtml.GetPartDownShowHtml. Rendering
 * actions reply with a small JSON object holding the generated html and script, while the others
 * reply with a plain message or markup.
 */
namespace Oblelor.Web
{
    using AccessDataProviders;
    using Business;
    using Common;
    using Common.Config;
    using System;
    using System.Web;
    using System.Web.Profile;
    using System.Web.Script.Serialization;
    using System.Web.UI;
    using System.Web.SessionState;

    public class JPartDownShow : Page, IRequiresSessionState
    {
        /// <summary>
        /// Each request runs one branch, chosen by an exact, case-sensitive match on the "do"
        /// value; a missing or unknown value falls through to the "参数错误" reply.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            bool isAdmin = Users.IsAdminLogin();
            // The admin check runs first, and the refusal goes through ResponseHelper.WriteEnd
            // before any form field is read.
            if (!isAdmin)
            {
                ResponseHelper.WriteEnd("您没有权限进行此操作");
            }
            string action = base.Request.Form["do"];
            string jCodes = RequestHelper.GetStringForm("jcodes");
            string partName = RequestHelper.GetStringForm("partname");
            int partType = RequestHelper.GetIntForm("parttype");
            string output = string.Empty;
            // One serializer serves every branch that turns posted or stored jcodes text into a
            // PartDownShowInfo.
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            PartInfo partInfoByName;
            PartDownShowInfo nodes;
            string html;
            string script;
            if (action == "add")
            {
                // The new record is built only from the three form fields, with parttype converted
                // from its integer to PartType; the reply's button reloads the page for a second
                // edit.
                partInfoByName = new PartInfo();
                partInfoByName.PartType = (PartType) partType;
                partInfoByName.PartName = partName;
                partInfoByName.JCodes = jCodes;
                DatabaseProvider.GetInstance().AddPartInfo(partInfoByName);
                output = "数据已保存,<input type='button' onclick='window.location.reload()'  value='二次编辑' />";
                base.Response.Write(output);
            }
            else if (action == "update")
            {
                // Only JCodes is replaced on the existing record; the reply is then rendered from
                // the posted jcodes, the same text just saved, so no second read is needed.
                partInfoByName = DatabaseProvider.GetInstance().GetPartInfoByName(partName);
                partInfoByName.JCodes = jCodes;
                DatabaseProvider.GetInstance().UpdatePartInfo(partInfoByName);
                nodes = serializer.Deserialize<PartDownShowInfo>(jCodes);
                html = string.Empty;
                script = string.Empty;
                AppPartHtml.GetPartDownShowHtml(partName, nodes, ref html, ref script);
                html = Public.HtmlJsonEncode(html);
                script = Public.HtmlJsonEncode(script);
                // The encoded strings are spliced into a hand-built object, e.g. html "H" and
                // script "S" give {"html":"H","script":"S"}.
                string[] strArray = new string[] { "{\"html\":\"", html, "\",\"script\":\"", script, "\"}" };
                output = string.Concat(strArray);
                base.Response.Write(output);
            }
            else if (action == "code")
            {
                partInfoByName = DatabaseProvider.GetInstance().GetPartInfoByName(partName);
                // HTML-encoding the stored codes makes the JSON show as literal text inside the
                // textarea instead of being parsed as markup.
                string codes = HttpUtility.HtmlEncode(partInfoByName.JCodes);
                string editLink = string.Format("数据已保存,<a href=\"../mana/JPartDownShow.aspx?do=sys&id={0}\">二次编辑</a>", SiteHelper.SiteUrl, SiteBaseConfigs.GetBaseConfig().FilePath);
                string[] strArray = new string[] { "<div>", editLink, "</div><textarea rows=\"20\" cols=\"80\">", codes, "</textarea>" };
                output = string.Concat(strArray);
                base.Response.Write(output);
            }
            else if (action == "preview")
            {
                // Preview renders straight from the posted jcodes without touching the database,
                // so unsaved edits can be viewed.
                nodes = serializer.Deserialize<PartDownShowInfo>(jCodes);
                html = string.Empty;
                script = string.Empty;
                AppPartHtml.GetPartDownShowHtml(partName, nodes, ref html, ref script);
                html = Public.HtmlJsonEncode(html);
                script = Public.HtmlJsonEncode(script);
                string[] strArray = new string[] { "{\"html\":\"", html, "\",\"script\":\"", script, "\"}" };
                output = string.Concat(strArray);
                base.Response.Write(output);
            }
            else if (action == "show")
            {
                // Show renders from the JCodes stored on the named record and ignores any posted
                // jcodes.
                partInfoByName = DatabaseProvider.GetInstance().GetPartInfoByName(partName);
                nodes = serializer.Deserialize<PartDownShowInfo>(partInfoByName.JCodes);
                html = string.Empty;
                script = string.Empty;
                AppPartHtml.GetPartDownShowHtml(partName, nodes, ref html, ref script);
                html = Public.HtmlJsonEncode(html);
                script = Public.HtmlJsonEncode(script);
                string[] strArray = new string[] { "{\"html\":\"", html, "\",\"script\":\"", script, "\"}" };
                output = string.Concat(strArray);
                base.Response.Write(output);
            }
            else if (action == "del")
            {
                // The same message is written after the delete call; this branch does not check
                // whether a record by that name existed.
                DatabaseProvider.GetInstance().DelPartInfoByName(partName);
                output = "数据已删除";
                base.Response.Write(output);
            }
            else
            {
                base.Response.Write("参数错误");
            }
        }

        /// <summary>
        /// Exposes the request's profile typed as DefaultProfile; the cast throws
        /// InvalidCastException if the profile is another type.
        /// </summary>
        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile) this.Context.Profile;
            }
        }

        /// <summary>
        /// Gives the page typed access to the HttpApplication serving the current request.
        /// </summary>
        protected HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }
    }
}
