/*
 * Shows one user message, chosen by the ID query string, to an admin and lets the admin add
 * replies to it. The replies are stored as a JSON array in the message's RCodes field. BindUserMsg
 * reads and deserializes that array into the repeater, and its ItemCreated handler fills each row.
 * btnSend_Click deserializes the array again, appends the new reply, serializes it back and saves
 * the message, then rebinds so the reply shows.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

using Oblelor.Common;
using Oblelor.AccessDataProviders;
using Oblelor.Business;

public partial class UserMsgEdit : System.Web.UI.Page
{
    /// <summary>
    /// Set from the backUrl query string on every load, postbacks included.
    /// </summary>
    public string PreUrl;

    /// <summary>
    /// Read again from the query string on each access; loading, saving and the row labels all use
    /// this same value.
    /// </summary>
    private int UserMsgID => RequestHelper.GetIntQueryString("ID");

    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();

        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "successScript", Public.GetDivSuccessHTML());
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "loadingScript", Public.GetDivProgressHTML(false));

        // Binding only on the first request lets postbacks keep the literal and repeater content
        // from view state.
        if (!IsPostBack)
        {
            BindUserMsg();
        }

        PreUrl = RequestHelper.GetStringQueryString("backUrl");
    }

    private void BindUserMsg()
    {
        UserMsgInfo userInfo = DatabaseProvider.GetInstance().GetUserMsgInfoByID(UserMsgID);
        if (userInfo == null)
        {
            // With no matching message, the literals and the repeater stay empty.
            return;
        }

        // Example: a message whose GuestType is UserName and whose UserName is "ann" shows as
        // "Customer: ann".
        string userPrefix = userInfo.GuestType == GuestType.UserName ? "Customer: " : "Guest: ";
        ltPostUserName.Text = userPrefix + HttpUtility.HtmlEncode(userInfo.UserName);
        ltPostAddTime.Text = userInfo.AddTime.ToString("MM-dd-yyyy HH:mm");
        ltMsgContent.Text = HttpUtility.HtmlEncode(userInfo.MsgContent);

        var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
        List<JsonReplyInfo> rReplyCodesList = serializer.Deserialize<List<JsonReplyInfo>>(userInfo.RCodes);

        rptReplyList.DataSource = rReplyCodesList;
        rptReplyList.DataBind();
    }

    protected void rptReplyList_ItemCreated(object sender, RepeaterItemEventArgs e)
    {
        // Header, footer and separator rows carry no reply.
        if (e.Item.ItemType != ListItemType.Item && e.Item.ItemType != ListItemType.AlternatingItem)
        {
            return;
        }

        JsonReplyInfo item = e.Item.DataItem as JsonReplyInfo;

        // DataItem is set only while DataBind runs, so rows rebuilt from view state on a postback
        // get null here and keep their stored text.
        if (item != null)
        {
            Literal ltAddTime = e.Item.FindControl("ltAddTime") as Literal;
            ltAddTime.Text = item.AddTime;

            Literal ltPostedContent = e.Item.FindControl("ltPostedContent") as Literal;
            ltPostedContent.Text = item.ReplayContent;

            Literal ltPostUserName = e.Item.FindControl("ltPostUserName") as Literal;
            // Example: the third reply (index 2) of message 15 is labelled "2 #15".
            ltPostUserName.Text = string.Format("{0} #{1}", e.Item.ItemIndex, UserMsgID);

            Literal ltReplyIndex = e.Item.FindControl("ltReplyIndex") as Literal;
            ltReplyIndex.Text = string.Format("{0}-{1}", e.Item.ItemIndex, UserMsgID);
        }
    }

    protected void btnSend_Click(object sender, EventArgs e)
    {
        var itemCodesDeserialize = new System.Web.Script.Serialization.JavaScriptSerializer();

        UserMsgInfo userInfo = DatabaseProvider.GetInstance().GetUserMsgInfoByID(UserMsgID);
        List<JsonReplyInfo> pradrftsInfoDeserialize = itemCodesDeserialize.Deserialize<List<JsonReplyInfo>>(userInfo.RCodes);
        // If RCodes deserializes to null, a new list is started so the first reply can be added.
        if (pradrftsInfoDeserialize == null)
        {
            pradrftsInfoDeserialize = new List<JsonReplyInfo>();
        }

        JsonReplyInfo json = new JsonReplyInfo();
        // The text is encoded when stored, which is why rows put ReplayContent into a Literal
        // without encoding it again.
        json.ReplayContent = Public.HtmlJsonEncode(tbContent.Text);
        json.AddTime = DateTime.Now.ToString("MM-dd-yyyy HH:mm");

        pradrftsInfoDeserialize.Add(json);

        // The whole reply list is rewritten into RCodes before the message is saved.
        userInfo.RCodes = itemCodesDeserialize.Serialize(pradrftsInfoDeserialize);
        DatabaseProvider.GetInstance().UpdateUserMsgInfo(userInfo);

        // Needed because Page_Load skips binding on this postback, so the new reply would not
        // otherwise appear.
        BindUserMsg();
        tbContent.Text = string.Empty;

        Page.ClientScript.RegisterClientScriptBlock(GetType(), "msgScript", Public.GetDivSuccessScript(false), true);
    }
}
