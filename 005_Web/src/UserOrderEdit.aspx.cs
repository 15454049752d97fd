/*
 * An admin-only page that loads one order, chosen by the "id" query string value, into editable
 * fields and saves edits back. On first load GetData reads the order and fills the controls,
 * binding a repeater to cart items deserialized from the order's JSON text. On postback the send
 * button reads the same order again, copies the field values onto it, saves it and refills the
 * page through GetData.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Script.Serialization;
using Oblelor.Common;
using Oblelor.Business;
using Oblelor.AccessDataProviders;

public class UserOrderEdit : System.Web.UI.Page, IRequiresSessionState
{
    protected Literal ltAddTime;
    protected Literal ltUserName;
    protected Oblelor.Controls.NTextBox tbTelephone;
    protected Oblelor.Controls.NTextBox tbPostCode;
    protected Oblelor.Controls.NTextBox tbSendType;
    protected Oblelor.Controls.NTextBox tbPayType;
    protected DropDownList ddlOrderStateType;
    protected Oblelor.Controls.NTextBox tbSendFee;
    protected Oblelor.Controls.NTextBox tbTotalPrice;
    protected Oblelor.Controls.NTextBox tbPhone;
    protected Oblelor.Controls.NTextBox tbAddress;
    protected TextBox tbDescription;
    protected Repeater rptBuyCart;
    protected Oblelor.Controls.NButton btnSend;
    protected HtmlForm form1;

    public string PreUrl;

    protected DefaultProfile Profile { get { return (DefaultProfile)Context.Profile; } }
    protected HttpApplication ApplicationInstance { get { return Context.ApplicationInstance; } }

    /// <summary>
    /// Read from the query string on each access, so GetData and btnSend_Click both look up the
    /// order by the same request value.
    /// </summary>
    private int ID { get { return RequestHelper.GetIntQueryString("id"); } }

    protected void Page_Load(object sender, EventArgs e)
    {
        #region
        Users.CheckAdminLogin();

        ClientScript.RegisterClientScriptBlock(this.GetType(), "SuccessDiv", Public.GetDivSuccessHTML());
        ClientScript.RegisterClientScriptBlock(this.GetType(), "ProgressDiv", Public.GetDivProgressHTML(false));

        // On postbacks the controls keep their posted values, so the user's edits are not
        // overwritten before btnSend_Click reads them.
        if (!IsPostBack)
        {
            GetData();
        }

        // Set on every request, postbacks included.
        PreUrl = RequestHelper.GetStringQueryString("preurl");
        #endregion
    }

    private void GetData()
    {
        #region
        OrderInfo order = DatabaseProvider.GetInstance().GetOrderInfoByID(ID);
        // A missing order leaves every field empty and the repeater unbound.
        if (order == null)
        {
            return;
        }

        ltUserName.Text = order.UserName;
        tbTelephone.Text = order.Telephone;
        tbSendType.Text = order.SendType;
        ltAddTime.Text = order.AddTime.ToString("yyyy-MM-dd hh:mm:ss");

        // Matches the list item whose value is the enum's number as text; for example, state 2
        // selects the item with value "2".
        ddlOrderStateType.Items.FindByValue(((int)order.OrderStateType).ToString()).Selected = true;

        // Two decimals, so 12.5 shows as "12.50", which double.Parse reads back on save.
        tbTotalPrice.Text = order.TotalPrice.ToString("0.00");
        tbSendFee.Text = order.SendFee.ToString("0.00");
        tbAddress.Text = order.Address;
        tbPayType.Text = order.PayType;
        tbPostCode.Text = order.PostCode;
        tbPhone.Text = order.Phone;
        tbDescription.Text = order.Description;

        JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
        // JCodes holds a JSON array of cart items.
        List<JsonBuyCartInfo> jList = jsSerializer.Deserialize<List<JsonBuyCartInfo>>(order.JCodes);
        rptBuyCart.DataSource = jList;
        rptBuyCart.DataBind();
        #endregion
    }

    protected void rptrptBuyCart_ItemCreated(object sender, RepeaterItemEventArgs e)
    {
        #region
        // DataItem is set only while DataBind runs, so on postback, when items are rebuilt from
        // view state, model is null and the handler returns.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            JsonBuyCartInfo model = e.Item.DataItem as JsonBuyCartInfo;
            if (model == null)
            {
                return;
            }


        }
        #endregion
    }

    protected void btnSend_Click(object sender, EventArgs e)
    {
        #region
        OrderInfo order = DatabaseProvider.GetInstance().GetOrderInfoByID(ID);

        order.SendType = tbSendType.Text;
        order.SendFee = double.Parse(tbSendFee.Text);
        order.TotalPrice = double.Parse(tbTotalPrice.Text);
        order.Address = tbAddress.Text;
        order.PayType = tbPayType.Text;
        order.PostCode = tbPostCode.Text;
        order.Phone = tbPhone.Text;
        order.Description = tbDescription.Text;
        order.Telephone = tbTelephone.Text;

        // SelectedValue holds the state's integer as text and is cast back to the enum.
        order.OrderStateType = (OrderStateType)(int.Parse(ddlOrderStateType.SelectedValue));

        DatabaseProvider.GetInstance().UpdateOrderInfo(order);

        // Refills the fields from the stored record after the update.
        GetData();

        ClientScript.RegisterClientScriptBlock(GetType(), "", Public.GetDivSuccessScript(false), true);
        #endregion
    }
}
