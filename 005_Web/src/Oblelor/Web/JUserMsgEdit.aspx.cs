/*
 * Handles admin posts that show, edit or delete one reply of a user message, where the replies are
 * stored as a JSON array in RCodes. Form field R picks the action, COID the message and JREF the
 * reply's zero-based position. Each branch loads the message and deserializes the array. Edits and
 * deletes then serialize the array and save it back. The response is plain text or a small HTML
 * fragment.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Script.Serialization;
using Oblelor.AccessDataProviders;
using Oblelor.Common;
using Oblelor.Business;

namespace Oblelor.Web
{
    public partial class JUserMsgEdit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Requests without an admin login get the text "NoLogin" from ResponseHelper.WriteEnd.
            if (!Users.IsAdminLogin())
            {
                ResponseHelper.WriteEnd("NoLogin");
            }

            // Any value other than EDIT, DEL or NEW falls to the default branch and gets "Error".
            string R = Request.Form["R"];  //EDIT,DEL,NEW

            int controlID = RequestHelper.GetIntForm("COID");
            // A JREF outside the list makes the indexer or RemoveAt throw
            // ArgumentOutOfRangeException.
            int jsonIndex = RequestHelper.GetIntForm("JREF");
            // Only the EDIT branch uses this text.
            string writeBack = RequestHelper.GetStringForm("jsReplyContent");
            string reModel = string.Empty;

            switch (R)
            {
                case "EDIT":
                    {
                        JavaScriptSerializer javaScriptSerializer = new JavaScriptSerializer();
                        UserMsgInfo userMsgInfo = DatabaseProvider.GetInstance().GetUserMsgInfoByID(controlID);
                        List<JsonReplyInfo> jsonReplyList = javaScriptSerializer.Deserialize<List<JsonReplyInfo>>(
                            userMsgInfo.RCodes);
                        JsonReplyInfo jsonReplyEdit = jsonReplyList[jsonIndex];
                        jsonReplyEdit.ReplayContent = writeBack;
                        jsonReplyList[jsonIndex] = jsonReplyEdit;
                        // The single change is saved by serializing the whole list back into
                        // RCodes.
                        userMsgInfo.RCodes = javaScriptSerializer.Serialize(jsonReplyList);
                        DatabaseProvider.GetInstance().UpdateUserMsgInfo(userMsgInfo);
                        // The saved text is HTML-encoded, so user content shows as text inside the
                        // returned fragment.
                        reModel = "<div class='msgContent'>" + HttpUtility.HtmlEncode(jsonReplyEdit.ReplayContent) + "</div>";
                        Response.Write(reModel);
                        break;
                    }
                case "DEL":
                    {
                        JavaScriptSerializer javaScriptSerializer = new JavaScriptSerializer();
                        UserMsgInfo userMsgInfo = DatabaseProvider.GetInstance().GetUserMsgInfoByID(controlID);
                        List<JsonReplyInfo> jsonReplyList = javaScriptSerializer.Deserialize<List<JsonReplyInfo>>(
                            userMsgInfo.RCodes);
                        // Later replies shift down one place; deleting index 1 of three moves the
                        // old index 2 to 1.
                        jsonReplyList.RemoveAt(jsonIndex);
                        userMsgInfo.RCodes = javaScriptSerializer.Serialize(jsonReplyList);
                        DatabaseProvider.GetInstance().UpdateUserMsgInfo(userMsgInfo);
                        reModel = "OK";
                        Response.Write(reModel);
                        break;
                    }
                case "NEW":
                    {
                        JavaScriptSerializer javaScriptSerializer = new JavaScriptSerializer();
                        UserMsgInfo userMsgInfo = DatabaseProvider.GetInstance().GetUserMsgInfoByID(controlID);
                        List<JsonReplyInfo> jsonReplyList = javaScriptSerializer.Deserialize<List<JsonReplyInfo>>(
                            userMsgInfo.RCodes);
                        // This branch only reads and writes nothing to the database; it returns
                        // the current text in a textarea for editing.
                        JsonReplyInfo jsonReply = jsonReplyList[jsonIndex];
                        reModel = "<textarea class='msgEdit'>" + HttpUtility.HtmlEncode(jsonReply.ReplayContent) + "</textarea>";
                        Response.Write(reModel);
                        break;
                    }
                default:
                    Response.Write("Error");
                    break;
            }
        }
    }
}
