/*
 * Shows a list of pay entries to logged-in admins. On the first request it loads every PayInfo
 * from the data provider and binds the list to a repeater. The repeater's item handler then fills
 * four literals in each row with links to the edit, dialer-setting and route-setting pages, each
 * keyed by PayID.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Oblelor.Business;
using Oblelor.AccessDataProviders;
using Oblelor.Common;
using System.Collections.Generic;

public partial class PayList : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();
        // The database is queried only on the first request, so postbacks do not reload the list.
        if (IsPostBack == false)
        {
            BindPayList();
        }
    }

    private void BindPayList()
    {
        List<PayInfo> payList = DatabaseProvider.GetInstance().GetPayInfos();
        rptPayList.DataSource = payList;
        rptPayList.DataBind();
    }

    protected void rptPayList_ItemCreated(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
        {
            PayInfo payInfo = e.Item.DataItem as PayInfo;
            // On postback the repeater rebuilds its items from view state with no DataItem, so
            // rows are left as they were restored.
            if (payInfo == null)
            {
                return;
            }

            Literal liPayId = e.Item.FindControl("liPayId") as Literal;
            liPayId.Text = string.Format("<a href=\"PayEdit.aspx?PayID={0}\">{0}</a>", payInfo.PayID, payInfo.PayName);

            Literal liPayDesc = e.Item.FindControl("liPayDesc") as Literal;
            // The description and name are HTML-encoded before they go into the link text.
            liPayDesc.Text = string.Format("<a href=\"PayEdit.aspx?PayID={0}\">{1}</a>", payInfo.PayID, HttpUtility.HtmlEncode(payInfo.Description));

            Literal liDialerSetting = e.Item.FindControl("liDialerSetting") as Literal;
            liDialerSetting.Text = string.Format("<a href=\"PayDialerSetting.aspx?PayID={0}\">{1}</a>", payInfo.PayID, HttpUtility.HtmlEncode(payInfo.PayName));

            Literal liRouteSetting = e.Item.FindControl("liRouteSetting") as Literal;
            liRouteSetting.Text = string.Format("<a href=\"PayRouteSetting.aspx?PayID={0}\">{1}</a>", payInfo.PayID, HttpUtility.HtmlEncode(payInfo.PayName));
        }
    }
}
