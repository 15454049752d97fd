/*
 * Builds the HTML and CSS for a paged message-list part and returns them through the two ref
 * parameters, overwriting both. It reads the page number from the query string, fetches that page
 * of messages from the data provider, and renders each message with its JSON-encoded replies. It
 * then appends a pager built from the total record count and wraps everything in an outer template
 * tagged with a generated part id. The pmInfo settings choose the user name and guest type passed
 * to the query as well as the colors, width, page size and pager labels.
 */
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using Oblelor.AccessDataProviders;
using Oblelor.Common;
using Oblelor.Support;

namespace Oblelor.Business
{
    /// <summary>
    ///     显示消息列表等
    /// </summary>
    public partial class AppPartHtml
    {
        /// <summary>
        /// 生成消息列表的html
        /// </summary>
        /// <param name="partName"></param>
        /// <param name="pmInfo"></param>
        /// <param name="html"></param>
        /// <param name="style"></param>
        public static void GetPartMsgListHtml(string partName, PartMsgListInfo pmInfo, ref string html, ref string style)
        {
            // The page number is read as an integer from a query parameter whose name comes from
            // the resource table.
            var pageNo = GetQueryInt(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(183760), 1411045022)));

            var ui = (UserInfo) GetCurrentUserInfo();
            // userName and gt both depend on the same MsgListShowLoginMsg flag, so a guest query
            // always gets an empty user name.
            var userName = MsgListShowLoginMsg(pmInfo) ? (string) UserInfoUserName(ui) : string.Empty;

            GuestType gt;
            if (MsgListShowLoginMsg(pmInfo))
            {
                gt = GuestType.UserName;
            }
            else
            {
                gt = GuestType.Guest;
            }

            // The provider fills recordCount by ref with the total count, which the pager needs;
            // alMsgs holds only the current page.
            var recordCount = 0;
            var pageLength = MsgListPageSize(pmInfo);

            var alMsgs = ((DataProvider) GetDatabaseProvider()).GetUserMsgInfosByPage(pageNo, pageLength,
                ref recordCount, userName, gt); //获取消息

            // An empty configured border color falls back to a default taken from the resource
            // table.
            var borderColor = !StringsEqual(MsgListTableBorderColor(pmInfo), string.Empty)
                ? (string) MsgListTableBorderColor(pmInfo)
                : (string) InternString(GetIndexedValue(ProcessMemory.LoadResourceString(192372), 1453224247));

            // Same fallback as the border color, with the branches in the opposite order.
            var titleBgColor = StringsEqual(MsgListTitleBgColor(pmInfo), string.Empty)
                ? (string) InternString(GetIndexedValue(ProcessMemory.LoadResourceString(192312), 909568169))
                : (string) MsgListTitleBgColor(pmInfo);

            var widthStyle = (string) BuildWidthStyle(MsgListTableWidth(pmInfo));

            //消息内容
            var sb = new StringBuilder();
            AppendFormattedOne(sb, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(186196), 1609659668)),
                widthStyle);
            // Each message emits one opening fragment, a header and content block, zero or more
            // reply blocks and two closing fragments, so the appended markup stays balanced.
            foreach (var ms in alMsgs)
            {
                AppendText(sb, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(192244), 1709692297)));

                string pubUser;
                // Only the prefix depends on the message's guest type; the user name is
                // HTML-encoded in both branches.
                if (UserMsgGuestType(ms) == GuestType.UserName)
                {
                    pubUser = (string) ConcatStrings(
                        InternString(GetIndexedValue(ProcessMemory.LoadResourceString(189912), 1812943615)),
                        HttpUtility.HtmlEncode(UserMsgUserName(ms)));
                }
                else
                {
                    pubUser = (string) ConcatStrings(
                        InternString(GetIndexedValue(ProcessMemory.LoadResourceString(189884), 2121008771)),
                        HttpUtility.HtmlEncode(UserMsgUserName(ms)));
                }

                var date = UserMsgAddTime(ms).ToString(
                    (string) InternString(GetIndexedValue(ProcessMemory.LoadResourceString(192112), 1375328135)));

                // The array order must match the template's positional placeholders 0 to 4: border
                // color, title color, poster, date and encoded content.
                AppendFormattedText(sb,
                    InternString(GetIndexedValue(ProcessMemory.LoadResourceString(189956), 306901342)),
                    new object[] {borderColor, titleBgColor, pubUser, date, HttpUtility.HtmlEncode(UserMsgContent(ms))});

                //显示回复的内容
                var jsSerializer = new JavaScriptSerializer();
                // The replies are stored as a JSON array on the message; if deserialization yields
                // null, the reply loop is skipped.
                var replys =
                    jsSerializer.Deserialize<List<JsonReplyInfo>>((string) UserMsgRCodes(ms));

                if (replys != null)
                    foreach (var jri in replys)
                    {
                        // Only the reply content is HTML-encoded; the add time goes into the
                        // template as is.
                        AppendFormattedText(sb,
                            InternString(GetIndexedValue(ProcessMemory.LoadResourceString(186944), 2030276870)),
                            new object[] {borderColor, titleBgColor, JsonReplyAddTime(jri), HttpUtility.HtmlEncode(JsonReplyContent(jri))});
                    }

                AppendText(sb, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(186632), 932379154)));
                AppendText(sb, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(186860), 1709916158)));
            }

            // The pager uses the same page size as the query, so its page count lines up with the
            // fetched slices; for example, 45 records at 10 per page need 5 pages.
            var lb = new PageHtml();
            SetRecordCount(lb, recordCount);
            SetPageSize(lb, MsgListPageSize(pmInfo));
            SetPageDescriptionText(lb, MsgListPageDescriptionText(pmInfo));
            SetFirstPageText(lb, MsgListFirstPageText(pmInfo));
            SetNextPagesText(lb, MsgListNextPagesText(pmInfo));
            SetPrevPagesText(lb, MsgListPrevPagesText(pmInfo));
            SetLastPageText(lb, MsgListLastPageText(pmInfo));
            SetUrlRewriteEnabled(lb, true);
            SetOldUrl(lb, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(185840), 923119895)));
            SetNewUrl(lb, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(184808), 1820140062)));
            var pagerHtml = (string) RenderPageContents(lb);

            // The pager HTML and the width style are combined into a footer, which is appended
            // after all the messages.
            var msgOrServiceInfos = (string) FormatMessageTriple(
                InternString(GetIndexedValue(ProcessMemory.LoadResourceString(184964), 1802498581)), pagerHtml,
                widthStyle);
            AppendFormattedOne(sb, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(184572), 845646011)),
                msgOrServiceInfos);

            // The generated part id, the message markup, the text style id and the part name fill
            // the outer template.
            var partId = (string) GenerateRandomCode(partName);
            html = (string) FormatWithArray(
                InternString(GetIndexedValue(ProcessMemory.LoadResourceString(183836), 1884530236)),
                new object[]
                {
                    partId, sb.ToString(), MsgListTextStyleId(pmInfo), partName,
                    InternString(GetIndexedValue(ProcessMemory.LoadResourceString(184512), 101593386))
                });

            // The CSS is loaded using the same text style id that the HTML template references, so
            // the markup and the style match.
            var css = (TextStyleInfo) LoadTextStyleInfo(GetDatabaseProvider(), MsgListTextStyleId(pmInfo));
            //控制Style
            style = (string) GetTextStyleForPart(css);
        }
    }
}
