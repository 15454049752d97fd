/*
 * Builds the HTML markup and style text for a message-post part. Inner content is assembled from
 * resource-loaded format templates using the part's border color, the current user, an optional
 * code field and the content length. That content is wrapped with a random code and the part name,
 * and the part's text style is then looked up to fill the style output.
 */
using System.Web;
using System.Text;

using Oblelor.Common;
using Oblelor.AccessDataProviders;
using Oblelor.Support;

namespace Oblelor.Business
{
    public partial class AppPartHtml
    {
        #region 消息Post部件
        public static void GetPartMsgPostHtml(string partName, PartMsgPostInfo pmInfo, ref string html, ref string style)
        {
            UserInfo loggedUserInfo = (UserInfo)GetCurrentUserInfo();

            string borderStyle = string.Empty;
            // With no border color set, borderStyle stays empty, so every template below receives
            // an empty string in that slot.
            if (!StringsEqual(MsgPostTextboxBorderColor(pmInfo), string.Empty))
            {
                borderStyle = string.Format((string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(224100), 1928447185)), MsgPostTextboxBorderColor(pmInfo));
            }

            // Both user-dependent values fall back to empty when no user is logged in, so markup
            // is still produced.
            string loggedAttr = (loggedUserInfo != null)
                ? (string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(223960), 305888516))
                : string.Empty;

            string userName = (loggedUserInfo != null) ? (string)UserInfoUserName(loggedUserInfo) : string.Empty;

            StringBuilder contentBuilder = new StringBuilder();

            AppendFormattedThree(contentBuilder, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(221580), 1048681469)), borderStyle, userName, loggedAttr);

            if (MsgPostShowCode(pmInfo))
            {
                AppendFormattedOne(contentBuilder, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(219520), 384553240)), borderStyle);
            }

            AppendFormattedPair(contentBuilder, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(216420), 455783412)), borderStyle, MsgPostContentLength(pmInfo));

            // The code comes from partName and fills slot 0 of the outer template.
            string code = (string)GenerateRandomCode(partName);

            object[] args = new object[5];
            args[0] = code;
            args[1] = contentBuilder.ToString();
            args[2] = MsgPostTextStyleId(pmInfo);
            args[3] = partName;
            args[4] = InternString(GetIndexedValue(ProcessMemory.LoadResourceString(216360), 1015043176));
            html = (string)FormatWithArray(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(215692), 714334174)), args);

            // The same text style id is used twice: once as a format argument above, and here to
            // load the style from the database.
            TextStyleInfo tsInfo = (TextStyleInfo)LoadTextStyleInfo(GetDatabaseProvider(), MsgPostTextStyleId(pmInfo));

            style = (string)GetTextStyleForPart(tsInfo);
        }

        #endregion
    }
}
