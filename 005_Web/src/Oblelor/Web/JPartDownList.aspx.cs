/*
 * Handles admin requests that add, update, preview, load, fetch or delete a named part record
 * whose JCodes field holds JSON describing a drop-down list. Page_Load reads the ACTION, CODES, n
 * and t form fields, then picks one branch by exact, case-sensitive match on ACTION. UPDATE,
 * PREVIEW and LOAD share one rendering path: deserialize JSON into PartDownListInfo, have
 * AppPartHtml.GetPartDownListHtml fill a title and a content string, encode both with
 * Public.HtmlJsonEncode, and write them between fixed text pieces.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Oblelor.Common;
using Oblelor.AccessDataProviders;
using Oblelor.Business;
using Oblelor.Common.Config;

namespace Oblelor.Web
{
    public partial class JPartDownList : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {

            // When Users.IsAdminLogin returns false, ResponseHelper.WriteEnd writes the
            // NO_PERMISSION marker before any form field is read.
            if (Users.IsAdminLogin() == false)
            {
                ResponseHelper.WriteEnd("NO_PERMISSION");
            }

            string Action = Request.Form["ACTION"];

            string Codes = RequestHelper.GetStringForm("CODES");

            string Name = RequestHelper.GetStringForm("n");

            // The t field is used only by ADD, where it is cast to PartType; the other branches
            // ignore it.
            int Type = RequestHelper.GetIntForm("t");

            // A single serializer is shared by the branches that turn JSON into PartDownListInfo.
            JavaScriptSerializer _Serializer = new JavaScriptSerializer();

            if (Action == "ADD")
            {
                PartInfo _NewPart = new PartInfo();
                _NewPart.PartType = (PartType)Type;
                _NewPart.PartName = Name;
                _NewPart.JCodes = Codes;
                // ADD stores the codes as posted without parsing them, so malformed JSON only
                // shows up when a later UPDATE, PREVIEW or LOAD deserializes it.
                DatabaseProvider.GetInstance().AddPartInfo(_NewPart);

                Response.Write("ADD_OK");
            }
            else if (Action == "UPDATE")
            {
                // UPDATE saves the posted codes onto the record found by name, then renders those
                // same codes, so the reply matches what was stored.
                PartInfo _MenuPart = DatabaseProvider.GetInstance().GetPartInfoByName(Name);
                _MenuPart.JCodes = Codes;
                DatabaseProvider.GetInstance().UpdatePartInfo(_MenuPart);

                PartDownListInfo _PartDownList = _Serializer.Deserialize<PartDownListInfo>(Codes);

                string _HtmlTitle = "";
                string _HtmlContent = "";

                // Both strings are passed by ref starting empty, so any part the method leaves
                // unset is written as an empty string.
                AppPartHtml.GetPartDownListHtml(Name, _PartDownList, ref _HtmlTitle, ref _HtmlContent);
                _HtmlTitle = Public.HtmlJsonEncode(_HtmlTitle);
                _HtmlContent = Public.HtmlJsonEncode(_HtmlContent);
                string[] replyParts = new string[5];
                replyParts[0] = "UPDATE_PREFIX";
                replyParts[1] = _HtmlTitle;
                replyParts[2] = "UPDATE_MIDDLE";
                replyParts[3] = _HtmlContent;
                replyParts[4] = "UPDATE_SUFFIX";
                Response.Write(string.Concat(replyParts));
            }
            else if (Action == "CODE")
            {
                PartInfo _MenuPart = DatabaseProvider.GetInstance().GetPartInfoByName(Name);

                string _Code = _MenuPart.JCodes;
                // The site URL and configured file path are joined with no separator, after a
                // literal CODE_URL: label.
                string _ScriptUrl = string.Format("CODE_URL:{0}{1}", SiteHelper.SiteUrl, SiteBaseConfigs.GetBaseConfig().FilePath);

                string[] replyParts = new string[5];
                replyParts[0] = "CODE_PREFIX";
                replyParts[1] = _ScriptUrl;
                replyParts[2] = "CODE_MIDDLE";
                replyParts[3] = _Code;
                replyParts[4] = "CODE_SUFFIX";
                Response.Write(string.Concat(replyParts));
            }
            else if (Action == "PREVIEW")
            {
                // PREVIEW renders the posted codes without reading or writing the database.
                PartDownListInfo _PartDownList = _Serializer.Deserialize<PartDownListInfo>(Codes);

                string _HtmlTitle = "";
                string _HtmlContent = "";

                AppPartHtml.GetPartDownListHtml(Name, _PartDownList, ref _HtmlTitle, ref _HtmlContent);
                _HtmlTitle = Public.HtmlJsonEncode(_HtmlTitle);
                _HtmlContent = Public.HtmlJsonEncode(_HtmlContent);
                string[] replyParts = new string[5];
                replyParts[0] = "PREVIEW_PREFIX";
                replyParts[1] = _HtmlTitle;
                replyParts[2] = "PREVIEW_MIDDLE";
                replyParts[3] = _HtmlContent;
                replyParts[4] = "PREVIEW_SUFFIX";
                Response.Write(string.Concat(replyParts));
            }
            else if (Action == "LOAD")
            {
                PartInfo _MenuPart = DatabaseProvider.GetInstance().GetPartInfoByName(Name);

                // LOAD renders from the stored JCodes, not from the posted CODES field.
                PartDownListInfo _PartDownList = _Serializer.Deserialize<PartDownListInfo>(_MenuPart.JCodes);

                string _HtmlTitle = "";
                string _HtmlContent = "";

                AppPartHtml.GetPartDownListHtml(Name, _PartDownList, ref _HtmlTitle, ref _HtmlContent);
                _HtmlTitle = Public.HtmlJsonEncode(_HtmlTitle);
                _HtmlContent = Public.HtmlJsonEncode(_HtmlContent);
                string[] replyParts = new string[5];
                // The first piece is a fixed document.write statement; the encoded title and
                // content follow, joined by a quote-comma piece and closed by a quote and
                // parenthesis.
                replyParts[0] = "document.write(\"<i><a title='\"+AA+\"' href='\"+BB+\"' target='_blank'>\"+CC+\"</a></i>\"+DD);";
                replyParts[1] = _HtmlTitle;
                replyParts[2] = "','','";
                replyParts[3] = _HtmlContent;
                replyParts[4] = "')";
                Response.Write(string.Concat(replyParts));
            }
            else if (Action == "DELETE")
            {
                DatabaseProvider.GetInstance().DelPartInfoByName(Name);

                Response.Write("DELETE_OK");
            }
            else
            {
                // A missing ACTION field reads as null, matches none of the branches and lands
                // here.
                Response.Write("UNKNOWN_ACTION");
            }
        }
    }
}
