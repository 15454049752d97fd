/*
 * Answers form posts in one page handler that switches on the "act" field and writes back either a
 * plain word or a JSON string built by hand. The verify-code check and the message post compare
 * the posted code with the one kept in session. Message-list rendering and poll voting both load a
 * part by name and deserialize its JCodes JSON. Votes raise counts in that deserialized list,
 * serialize it back into the part and save it. Any other action gets "fail".
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
using Oblelor.AccessDataProviders;
using Oblelor.Business;
using Oblelor.Common;
using Oblelor.Controls;
using System.Web.Script.Serialization;

namespace Oblelor.Web
{
    /// <summary>
    /// IRequiresSessionState marks the handler as needing read/write session state, which the
    /// verify-code cases depend on.
    /// </summary>
    public class JCommon : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Hides the base Profile with one cast to DefaultProfile, so callers get the typed profile
        /// of the current context.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }
        protected new HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }
		protected void Page_Load(object sender, EventArgs e)
        {
            // Only the action name is read from the raw form; the other fields go through
            // RequestHelper, and the message text comes from the "skins" field.
            NameValueCollection nvc = Request.Form;
            string jDo = nvc["act"];
            string partName = Oblelor.Business.RequestHelper.GetStringForm(XX.rDo);
            string inpVerifyCode = Oblelor.Business.RequestHelper.GetStringForm(XX.rCode);
            string userName = Oblelor.Business.RequestHelper.GetStringForm(XX.rName);
            string msgContent = Oblelor.Business.RequestHelper.GetStringForm("skins");
            string voteIDs = Oblelor.Business.RequestHelper.GetStringForm(XX.rNum);

            string reply = "";
            JavaScriptSerializer js = new JavaScriptSerializer();

            switch(jDo)
            {
                case "checkcode":
                    // Both sides are lowercased, so the match ignores case; the code is not
                    // removed here, so this check can be repeated before a message post uses it
                    // up.
                    string sVerifyCode = SessionHelper.GetValue(SessionKeys.VerifyCode).ToString().ToLower();
                    if (sVerifyCode != inpVerifyCode.ToLower())
                    {
                        reply = "fail";
                    }
                    else
                    {
                        reply = "1";
                    }
                    break;
                case "addmsg":
                    if (Oblelor.Business.Apps.CheckDemoSite())
                    {
                        reply = "demo";
                        break;
                    }
                    object oVerifyCode = SessionHelper.GetValue(SessionKeys.VerifyCode);
                    if (oVerifyCode == null || oVerifyCode.ToString().ToLower() != inpVerifyCode.ToLower())
                    {
                        reply = "fail";
                        break;
                    }
                    // Removing the code after a match lets each code admit one message; a second
                    // post fails until a new code is stored.
                    SessionHelper.RemoveValue(SessionKeys.VerifyCode);
                    UserInfo mUser = Oblelor.Business.SessionStrategy.GetCurrentUserInfo();
                    UserMsgInfo mMsgInfo = new UserMsgInfo();
                    mMsgInfo.AddTime = DateTime.Now;
                    // Only the presence of a logged-in user sets GuestType; the posted user name
                    // is stored as sent in both cases.
                    if (mUser == null)
                    {
                        mMsgInfo.GuestType = GuestType.Guest;
                    }
                    else
                    {
                        mMsgInfo.GuestType = GuestType.UserName;
                    }
                    mMsgInfo.MsgContent = msgContent;
                    mMsgInfo.RCodes = string.Empty;
                    mMsgInfo.UserName = userName;

                    DatabaseProvider.GetInstance().AddUserMsgInfo(mMsgInfo);

                    string userState = (mUser == null) ? "guest" : "user";
                    reply = "{\"state\":\"" + userState + "\"}";
                    break;
                case XX.DoThread:

                    PartInfo msgListPart = DatabaseProvider.GetInstance().GetPartInfoByName(partName);
                    // The part's JCodes string holds its settings as JSON, read here as
                    // message-list options.
                    PartMsgListInfo msgListInfo = js.Deserialize<PartMsgListInfo>(msgListPart.JCodes);
                    string msgListHtml = "";
                    string msgListStyle = "";

                    AppPartHtml.GetPartMsgListHtml(partName, msgListInfo, ref msgListHtml, ref msgListStyle);
                    // The text-box encoding runs before the JSON encoding, so both apply to the
                    // HTML, while the style gets only the JSON encoding.
                    msgListHtml = Public.HtmlJsonEncodeTextBox(msgListHtml);
                    msgListHtml = Public.HtmlJsonEncode(msgListHtml);
                    msgListStyle = Public.HtmlJsonEncode(msgListStyle);

                    // The HTML goes under "num" and the style under "pid"; for HTML a and style b
                    // the reply is {"num":"a","pid":"b"}.
                    string[] replyParts = new string[5];
                    replyParts[0] = "{\"num\":\"";
                    replyParts[1] = msgListHtml;
                    replyParts[2] = "\",\"pid\":\"";
                    replyParts[3] = msgListStyle;
                    replyParts[4] = "\"}";
                    reply = string.Concat(replyParts);
                    break;
                case "add":
                    if (Oblelor.Business.Apps.CheckDemoSite())
                    {
                        reply = "demo";
                        break;
                    }
                    // voteIDs lists zero-based question indexes separated by commas; "0,2" adds
                    // one vote to the first and third questions, and a repeated index counts
                    // twice.
                    string[] qIDs = voteIDs.Split(',');
                    PartInfo part = DatabaseProvider.GetInstance().GetPartInfoByName(partName);
                    PartQuestionInfo pq = js.Deserialize<PartQuestionInfo>(part.JCodes);
                    List<JsonQuestionInfo> jqs = pq.List;
                    for (int i = 0; i < qIDs.Length; i++)
                    {
                        string id = qIDs[i];
                        JsonQuestionInfo jqInfo = jqs[int.Parse(id)];
                        jqInfo.VoteCount = jqInfo.VoteCount + 1;
                    }
                    pq.List = jqs;
                    part.JCodes = js.Serialize(pq);

                    // On a repeat address the case leaves with "voted" before UpdatePartInfo, so
                    // the counts raised above are not saved.
                    if (pq.IpOnly)
                    {
                        // The address is kept with the poll's name, so a vote in one poll does not refuse another.
                        string ip = partName + "|" + HttpContext.Current.Request.UserHostAddress;
                        if (Questions.CheckVoteIpExist(ip))
                        {
                            reply = "voted";
                            break;
                        }
                        Questions.AddVoteIpByIp(ip);
                        reply = "{\"part\":\"" + Public.UrlEncode(partName) + "\"}";
                    }
                    else
                    {
                        reply = "{\"part\":\"" + Public.UrlEncode(partName) + "\"}";
                    }
                    // Both branches that reach here save the part, with the new JCodes holding the
                    // raised vote counts.
                    DatabaseProvider.GetInstance().UpdatePartInfo(part);
                    break;
                default:
                    reply = "fail";
                    break;
            }
            Response.Write(reply);
        }

    }
}
