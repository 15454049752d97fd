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
    public class JCommon : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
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
                return (HttpApplication)this.Context.ApplicationInstance;
            }
        }
		protected void Page_Load(object sender, EventArgs e)
        {
            NameValueCollection nvc = Request.Form;
            string jDo = nvc["act"];
            string partName = Oblelor.Business.RequestHelper.GetStringForm(XX.rDo);
            string inpVerifyCode = Oblelor.Business.RequestHelper.GetStringForm(XX.rCode);
            string userName = Oblelor.Business.RequestHelper.GetStringForm(XX.rName);
            string msgContent = Oblelor.Business.RequestHelper.GetStringForm("skins");
            string voteIDs = Oblelor.Business.RequestHelper.GetStringForm(XX.rNum);

            string s = "";
            JavaScriptSerializer js = new JavaScriptSerializer();

            switch(jDo)
            {
                case "checkcode":
                    string sVerifyCode = SessionHelper.GetValue(SessionKeys.VerifyCode).ToString().ToLower();
                    if (sVerifyCode != inpVerifyCode.ToLower())
                    {
                        s = "fail";
                    }
                    else
                    {
                        s = "1";
                    }
                    break;
                case "addmsg":
                    if (Oblelor.Business.Apps.CheckDemoSite())
                    {
                        s = "demo";
                        break;
                    }
                    object oVerifyCode = SessionHelper.GetValue(SessionKeys.VerifyCode);
                    if (oVerifyCode == null || oVerifyCode.ToString().ToLower() != inpVerifyCode.ToLower())
                    {
                        s = "fail";
                        break;
                    }
                    SessionHelper.RemoveValue(SessionKeys.VerifyCode);
                    UserInfo mUser = Oblelor.Business.SessionStrategy.GetCurrentUserInfo();
                    UserMsgInfo mMsgInfo = new UserMsgInfo();
                    mMsgInfo.AddTime = DateTime.Now;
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
                    s = "{\"state\":\"" + userState + "\"}";
                    break;
                case XX.DoThread:

                    PartInfo part1 = (PartInfo)DatabaseProvider.GetInstance().GetPartInfoByName(partName);
                    PartMsgListInfo ipm_List = js.Deserialize<PartMsgListInfo>(part1.JCodes);
                    string s_jHtml1 = "";
                    string s_partMsgListHtml1 = "";

                    AppPartHtml.GetPartMsgListHtml(partName, ipm_List, ref s_jHtml1, ref s_partMsgListHtml1);
                    s_jHtml1 = Public.HtmlJsonEncodeTextBox(s_jHtml1);
                    s_jHtml1 = Public.HtmlJsonEncode(s_jHtml1);
                    s_partMsgListHtml1 = Public.HtmlJsonEncode(s_partMsgListHtml1);

                    string[] re1 = new string[5];
                    re1[0] = "{\"num\":\"";
                    re1[1] = s_jHtml1;
                    re1[2] = "\",\"pid\":\"";
                    re1[3] = s_partMsgListHtml1;
                    re1[4] = "\"}";
                    s = string.Concat(re1);
                    break;
                case "add":
                    if (Oblelor.Business.Apps.CheckDemoSite())
                    {
                        s = "demo";
                        break;
                    }
                    string[] qIDs = voteIDs.Split(',');
                    PartInfo part = (PartInfo)DatabaseProvider.GetInstance().GetPartInfoByName(partName);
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

                    if (pq.IpOnly)
                    {
                        string ip = HttpContext.Current.Request.UserHostAddress;
                        if (Questions.CheckVoteIpExist(ip))
                        {
                            s = "voted";
                            break;
                        }
                        Questions.AddVoteIpByIp(ip);
                        s = "{\"part\":\"" + Public.UrlEncode(partName) + "\"}";
                    }
                    else
                    {
                        s = "{\"part\":\"" + Public.UrlEncode(partName) + "\"}";
                    }
                    DatabaseProvider.GetInstance().UpdatePartInfo(part);
                    break;
                default:
                    s = "fail";
                    break;
            }
            Response.Write(s);
        }

    }
}
