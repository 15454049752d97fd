/*
 * Shows administrators a paged list of user messages, filtered by the ApproveToGuest query value,
 * with a reply count per row and deletion of one row or of ticked rows. Page_Load checks the admin
 * login and registers the success and progress markup on every request. On the first load it fills
 * the operation dropdown and binds the grid. Each delete handler registers the success script and
 * calls ShowRecords to rebind the grid and pager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using Oblelor.Common;
using Oblelor.Business;
using Oblelor.AccessDataProviders;

public partial class UserMsgList : System.Web.UI.Page
{
    /// <summary>
    /// Read from the query string on each access and passed as the filter argument of the paging
    /// query.
    /// </summary>
    private int ApproveToGuest
    {
        get { return RequestHelper.GetIntQueryString("ApproveToGuest"); }
    }

    /// <summary>
    /// 页面加载事件响应
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Called before any script registration or data load.
        Users.CheckAdminLogin();

        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "DivSuccess", Public.GetDivSuccessHTML());
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "DivProgress", Public.GetDivProgressHTML(false));

        // The dropdown is not rebuilt on postback, so the choice the user made is still selected
        // when btnSend_Click reads it.
        if (!Page.IsPostBack)
        {
            System.Web.UI.WebControls.ListItemCollection model = new System.Web.UI.WebControls.ListItemCollection();
            // btnSend_Click deletes only when the value "1" is selected.
            model.Add(new System.Web.UI.WebControls.ListItem(GlobalMessages.SendMessage, "0"));
            model.Add(new System.Web.UI.WebControls.ListItem(GlobalMessages.DeleteMessage, "1"));
            this.ddlOperate.DataTextField = "Text";
            this.ddlOperate.DataValueField = "Value";
            this.ddlOperate.DataSource = model;
            this.ddlOperate.DataBind();
            ShowRecords();
        }
    }

    /// <summary>
    /// 显示记录
    /// </summary>
    private void ShowRecords()
    {
        int recordCount = 0;
        int pageSize = 20;

        // recordCount is passed by ref so the data call can fill in the total number of matching
        // records, not just the 20 returned.
        List<UserMsgInfo> messages = DatabaseProvider.GetInstance().GetUserMsgInfosByPage(ApproveToGuest, pageSize, ref recordCount, string.Empty, GuestType.All);

        this.gvMsgList.DataSource = messages;
        this.gvMsgList.DataBind();

        // The pager gets the total and the page size, so 45 records at 20 per page gives three
        // pages.
        this.plPage.RecordCount = recordCount;
        this.plPage.PageSize = pageSize;

    }
    /// <summary>
    /// 显示用户类型的字符串
    /// </summary>
    /// <param name="gType"></param>
    public static string ShowGuestType(GuestType gType)
    {
        string typeName = "";
        // Any value other than Guest or UserName returns the empty string.
        switch (gType)
        {
            case GuestType.Guest:
                typeName = GlobalMessages.Member;
                break;
            case GuestType.UserName:
                typeName = GlobalMessages.Administrator;
                break;
        }
        return typeName;
    }

    protected void gvMsgList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Header and footer rows have index -1 and no data item, so they are skipped.
        if (e.Row.DataItemIndex != -1)
        {
            e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor=\'#DFF3FF\'");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=\'White\'");
            e.Row.Attributes.Add("style", "cursor:pointer");

            System.Web.Script.Serialization.JavaScriptSerializer JsonJss = new System.Web.Script.Serialization.JavaScriptSerializer();
            UserMsgInfo msg = e.Row.DataItem as UserMsgInfo;
            Literal lReplay = e.Row.FindControl("lReplay") as Literal;
            int replyCount = 0;

            // RCodes holds a JSON array of replies, and the count is its length: an array of two
            // objects shows 2. A null result leaves the count at 0.
            List<JsonReplyInfo> json = JsonJss.Deserialize<List<JsonReplyInfo>>(msg.RCodes);
            if (json != null)
            {
                replyCount = json.Count;
            }

            lReplay.Text = replyCount.ToString();
        }
    }

    protected void gvMsgList_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // The message ID comes from the row's hidden field; int.Parse throws if the value is not
        // an integer.
        HiddenField hfDeleteUserMsgID = (HiddenField)gvMsgList.Rows[e.RowIndex].FindControl("hfDeleteUserMsgID");

        DatabaseProvider.GetInstance().DelUserMsgInfoByID(int.Parse(hfDeleteUserMsgID.Value));

        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "SendSuccess", Public.GetDivSuccessScript(false), true);
        ShowRecords();
    }

    /// <summary>
    /// 删除短消息
    /// </summary>
    protected void btnSend_Click(object sender, EventArgs e)
    {
        // Ticked boxes that share this name arrive as one comma-separated value.
        string userMsgIds = Request.Form["chbSelected"];

        // The field is absent when no box is ticked.
        // Deletion runs only when the Delete option ("1") is chosen in the dropdown.
        if (userMsgIds != null && this.ddlOperate.SelectedValue == "1")
        {
            List<string> validIds = new List<string>();
            // Parts that are not integers are dropped, so " 12,abc, 7" becomes "12,7".
            foreach (string part in userMsgIds.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                {
                    validIds.Add(id.ToString());
                }
            }
            if (validIds.Count > 0)
            {
                DatabaseProvider.GetInstance().DelUserMsgInfoByIds(string.Join(",", validIds));
            }
        }

        // The success script and rebind run even when nothing was deleted.
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "SendSuccess", Public.GetDivSuccessScript(false), true);
        ShowRecords();
    }
}
