/*
 * Shows the stored send records in a repeater for admins. Data is bound only on the first request,
 * and each row's literals are filled in while its item is created.
 */
using System;
using System.Web;
using Oblelor.AccessDataProviders;
using Oblelor.Business;
using Oblelor.Common;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class SendList : System.Web.UI.Page
{
    protected Repeater rptSendList;
    protected TextBox tbDescription;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();

        // On postbacks the repeater rebuilds its items from view state instead of querying again.
        if (!IsPostBack)
        {
            BindRepeater();
        }
    }

    private void BindRepeater()
    {
        DataProvider provider = DatabaseProvider.GetInstance();
        var sendInfos = provider.GetSendInfos();
        rptSendList.DataSource = sendInfos;
        rptSendList.DataBind();
    }

    protected void rptSendList_ItemCreated(object sender, RepeaterItemEventArgs e)
    {
        // Header, footer and separator items carry no data item, so only data rows are filled.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            SendInfo sendInfo = e.Item.DataItem as SendInfo;
            // Items rebuilt on a postback have no data item, so this return leaves their literals
            // as view state restored them.
            if (sendInfo == null)
            {
                return;
            }
            // The item template must contain all five IDs. A missing one yields null, and its Text
            // assignment throws.
            var litSendID = e.Item.FindControl("litSendID") as Literal;
            var litSendName = e.Item.FindControl("litSendName") as Literal;
            var litSendFee = e.Item.FindControl("litSendFee") as Literal;
            var litDescription = e.Item.FindControl("litDescription") as Literal;
            var litEdit = e.Item.FindControl("litEdit") as Literal;

            litSendID.Text = string.Format("<a class=\"a11\" href=\"../SearchSend.aspx?SendID={0}\">{1}</a>", sendInfo.SendID, sendInfo.SendName);
            litSendName.Text = string.Format("<a class=\"a11\" href=\"../SearchSend.aspx?SendName={0}\">{1}</a>", sendInfo.SendID, sendInfo.SendName);
            // "n0" rounds to no decimals with group separators: 12345.6 shows as "12,346" under an
            // en-US culture.
            litSendFee.Text = string.Format("<a class=\"a11\" href=\"../SearchSend.aspx?SendFee={0}\">{1}</a>", sendInfo.SendID, sendInfo.SendFee.ToString("n0"));
            litDescription.Text = string.Format("<a class=\"a11\" href=\"../SearchSend.aspx?Description={0}\">{1}</a>", sendInfo.SendID, sendInfo.Description);
            litEdit.Text = string.Format("<a class=\"a11\" href=\"EditSend.aspx?SendID={0}\">{1}</a>", sendInfo.SendID, sendInfo.SendName);
        }
    }
}
