/*
 * Serves admin-only AJAX requests that manage a friend-link part, answering each with a JSON array
 * whose first element is "OK" or "Error". The posted State field picks one branch. Create, Modify
 * and Delete change the stored PartInfo. Load and Preview render the link list to HTML through
 * AppPartHtml.GetPartFriendLinkHtml. Edit, AddLink and ModifyLink build editor table rows whose
 * ids carry a 1-based index, so the client can find and replace a single row.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Text;

using Oblelor.AccessDataProviders;
using Oblelor.Business;
using Oblelor.Common;

namespace Oblelor.Web
{
    public partial class JPartFriendLink : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The admin check runs before any form field is read, and a failure is reported as a
            // two-element array holding a permission message.
            if (!Business.Users.IsAdminLogin())
            {
                ResponseHelper.WriteEnd("[\"Error\",\"您没有这个权限执行此操作\"]");
            }

            // State is read raw from Request.Form, while the other fields go through
            // RequestHelper. An absent State matches no branch and falls through to the final
            // error response.
            string State = Request.Form["State"];
            string PartHtml = RequestHelper.GetStringForm("PartHtml");
            string Name = RequestHelper.GetStringForm("Name");
            int PhotoWidth = RequestHelper.GetIntForm("PhotoWidth");
            string LinkCount = RequestHelper.GetStringForm("LinkCount");
            string LinkIndex = RequestHelper.GetStringForm("LinkIndex");
            string LinkName = RequestHelper.GetStringForm("LinkName");
            string PhotoName = RequestHelper.GetStringForm("PhotoName");
            string LinkUrl = RequestHelper.GetStringForm("LinkUrl");
            string JScript = "";
            JavaScriptSerializer serializer = new JavaScriptSerializer();

            if (State == "Create")
            {
                PartInfo Info = new PartInfo();
                // The part type comes from the integer posted as PhotoWidth, cast straight to the
                // PartType enum without a range check.
                Info.PartType = (PartType)PhotoWidth;
                Info.PartName = Name;
                // JCodes holds the part's link list as JSON text, which the Edit and Load branches
                // later deserialize into PartFriendLinkInfo.
                Info.JCodes = PartHtml;

                DatabaseProvider.GetInstance().AddPartInfo(Info);

                JScript = "[\"OK\"]";
                Response.Write(JScript);
            }
            else if (State == "Modify")
            {
                PartInfo Info = DatabaseProvider.GetInstance().GetPartInfoByName(Name);
                // The new JSON is saved first and then rendered, so the returned HTML reflects
                // what was just stored.
                Info.JCodes = PartHtml;
                DatabaseProvider.GetInstance().UpdatePartInfo(Info);

                PartFriendLinkInfo FriendLinks = serializer.Deserialize<PartFriendLinkInfo>(PartHtml);
                string HtmlCodes = string.Empty;
                string Codes = string.Empty;
                // Codes is never assigned, so the third element of the response is always an empty
                // string.
                AppPartHtml.GetPartFriendLinkHtml(Name, FriendLinks, ref HtmlCodes);
                // The HTML is escaped with HtmlJsonEncode because it is placed between literal
                // quotes in hand-built JSON.
                HtmlCodes = Public.HtmlJsonEncode(HtmlCodes);

                string[] Field = new string[5];
                Field[0] = "[\"OK\",\"";
                Field[1] = HtmlCodes;
                Field[2] = "\",\"";
                Field[3] = Codes;
                Field[4] = "\"]";
                JScript = string.Concat(Field);
                Response.Write(JScript);
            }
            else if (State == "Edit")
            {
                PartInfo Info = DatabaseProvider.GetInstance().GetPartInfoByName(Name);
                string Codes = Info.JCodes;
                // FilePath is the site URL followed by the configured upload path. Photo URLs
                // append "Link/" and the file name, so "F/" and "a.png" give "F/Link/a.png".
                string FilePath = string.Format("{0}{1}", SiteHelper.SiteUrl, Oblelor.Common.Config.SiteBaseConfigs.GetBaseConfig().FilePath);
                PartFriendLinkInfo FriendLinks = serializer.Deserialize<PartFriendLinkInfo>(Info.JCodes);
                List<JsonFriendLinkInfo> lstFriendLinks = FriendLinks.List;
                StringBuilder LinkHtml = new StringBuilder();
                int Index = 1;
                foreach (JsonFriendLinkInfo List in lstFriendLinks)
                {
                    string PhotoUrl = string.Empty;
                    string PhotoStyle = " style=\"display:none\"";
                    // A link with no photo still gets an img tag, but with an empty src and
                    // display:none. This keeps every row's cell layout the same.
                    if (List.PhotoName != string.Empty)
                    {
                        PhotoUrl = FilePath + "Link/" + List.PhotoName;
                        PhotoStyle = string.Empty;
                    }
                    // Each value is HTML-encoded before it goes into an attribute or cell. The row
                    // id suffix {0} ties together the Link, PhotoName, LinkName, LinkUrl and
                    // FilePath elements of one row.
                    LinkHtml.AppendFormat("<tr id=\"Link{0}\"><td><input type=\"hidden\" id=\"PhotoName{0}\" value=\"{1}\" /><img{2} src=\"{3}\" /></td><td id=\"LinkName{0}\">{4}</td><td id=\"LinkUrl{0}\">{5}</td><td><input type=\"hidden\" id=\"FilePath{0}\" value=\"{6}\" /></td></tr>",
                        Index, HttpUtility.HtmlEncode(List.PhotoName), PhotoStyle, HttpUtility.HtmlEncode(PhotoUrl), HttpUtility.HtmlEncode(List.LinkName), HttpUtility.HtmlEncode(List.LinkUrl), HttpUtility.HtmlEncode(FilePath));
                    Index++;
                }

                // The stored JCodes is inserted unquoted, as a raw JSON value, and Index ends one
                // past the last row. With three links the rows are Link1 to Link3 and 4 is
                // returned as the next free index.
                JScript = string.Concat(new object[] { "[\"OK\",\"", FilePath, "\",", Codes, ",\"", Public.HtmlJsonEncode(LinkHtml.ToString()), "\",", Index, "]" });
                Response.Write(JScript);
            }
            else if (State == "Preview")
            {
                // Preview renders the posted JSON without touching the database, so unsaved edits
                // can be shown.
                PartFriendLinkInfo FriendLinks = serializer.Deserialize<PartFriendLinkInfo>(PartHtml);
                string HtmlCodes = string.Empty;
                string Codes = string.Empty;
                AppPartHtml.GetPartFriendLinkHtml(Name, FriendLinks, ref HtmlCodes);
                HtmlCodes = Public.HtmlJsonEncode(HtmlCodes);

                string[] Field = new string[5];
                Field[0] = "[\"OK\",\"";
                Field[1] = HtmlCodes;
                Field[2] = "\",\"";
                Field[3] = Codes;
                Field[4] = "\"]";
                JScript = string.Concat(Field);
                Response.Write(JScript);
            }
            else if (State == "Load")
            {
                // Load renders the stored JSON for the named part, giving the same response shape
                // as Modify and Preview.
                PartInfo Info = DatabaseProvider.GetInstance().GetPartInfoByName(Name);
                PartFriendLinkInfo FriendLinks = serializer.Deserialize<PartFriendLinkInfo>(Info.JCodes);
                string HtmlCodes = string.Empty;
                string Codes = string.Empty;
                AppPartHtml.GetPartFriendLinkHtml(Name, FriendLinks, ref HtmlCodes);
                HtmlCodes = Public.HtmlJsonEncode(HtmlCodes);

                string[] Field = new string[5];
                Field[0] = "[\"OK\",\"";
                Field[1] = HtmlCodes;
                Field[2] = "\",\"";
                Field[3] = Codes;
                Field[4] = "\"]";
                JScript = string.Concat(Field);
                Response.Write(JScript);
            }
            else if (State == "AddLink")
            {
                string PhotoUrl = string.Empty;
                string PhotoStyle = " style=\"display:none\"";
                // LinkCount is the number of rows the client already has, so "3" gives a new row
                // index of 4. int.Parse throws if the field is empty or not numeric.
                int Index = int.Parse(LinkCount) + 1;
                string FilePath = SiteHelper.SiteUrl + Oblelor.Common.Config.SiteBaseConfigs.GetBaseConfig().FilePath;
                if (PhotoName != string.Empty)
                {
                    PhotoUrl = FilePath + "Link/" + PhotoName;
                    PhotoStyle = string.Empty;
                }

                StringBuilder LinkHtml = new StringBuilder();
                LinkHtml.AppendFormat("<tr id=\"Link{0}\"><td><input type=\"hidden\" id=\"PhotoName{0}\" value=\"{1}\" /><img{2} src=\"{3}\" /></td><td id=\"LinkName{0}\">{4}</td><td id=\"LinkUrl{0}\">{5}</td><td><input type=\"hidden\" id=\"FilePath{0}\" value=\"{6}\" /></td></tr>",
                    Index, HttpUtility.HtmlEncode(PhotoName), PhotoStyle, HttpUtility.HtmlEncode(PhotoUrl), HttpUtility.HtmlEncode(LinkName), HttpUtility.HtmlEncode(LinkUrl), HttpUtility.HtmlEncode(FilePath));

                // The new index is returned alongside the row HTML so the client can update its
                // own count.
                JScript = string.Concat(new object[] { "[\"OK\",", Index, ",\"", Public.HtmlJsonEncode(LinkHtml.ToString()), "\"]" });
                Response.Write(JScript);
            }
            else if (State == "ModifyLink")
            {
                string PhotoUrl = string.Empty;
                string PhotoStyle = " style=\"display:none\"";
                // ModifyLink reuses the existing index, so the returned row carries the same
                // element ids as the row it replaces.
                int Index = int.Parse(LinkIndex);
                string FilePath = SiteHelper.SiteUrl + Oblelor.Common.Config.SiteBaseConfigs.GetBaseConfig().FilePath;
                if (PhotoName != string.Empty)
                {
                    PhotoUrl = FilePath + "Link/" + PhotoName;
                    PhotoStyle = string.Empty;
                }

                StringBuilder LinkHtml = new StringBuilder();
                LinkHtml.AppendFormat("<tr id=\"Link{0}\"><td><input type=\"hidden\" id=\"PhotoName{0}\" value=\"{1}\" /><img{2} src=\"{3}\" /></td><td id=\"LinkName{0}\">{4}</td><td id=\"LinkUrl{0}\">{5}</td><td><input type=\"hidden\" id=\"FilePath{0}\" value=\"{6}\" /></td></tr>",
                    Index, HttpUtility.HtmlEncode(PhotoName), PhotoStyle, HttpUtility.HtmlEncode(PhotoUrl), HttpUtility.HtmlEncode(LinkName), HttpUtility.HtmlEncode(LinkUrl), HttpUtility.HtmlEncode(FilePath));

                JScript = string.Concat(new object[] { "[\"OK\",", Index, ",\"", Public.HtmlJsonEncode(LinkHtml.ToString()), "\"]" });
                Response.Write(JScript);
            }
            else if (State == "Delete")
            {
                // Deletion is keyed by part name alone.
                DatabaseProvider.GetInstance().DelPartInfoByName(Name);
                JScript = "[\"OK\"]";
                Response.Write(JScript);
            }
            else
            {
                // Any other State value gets a single-element error array.
                Response.Write("[\"Error\"]");
            }
        }
    }
}
