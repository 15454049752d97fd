/*
 * Lists orders for an admin in a paged grid, where the admin can delete an order or apply the
 * drop-down's chosen operation to the orders posted in the form field OrderK. Page_Load checks the
 * admin login, and on the first request only it fills the drop-down and binds the grid. Each
 * handler that changes data calls ShowOrderInfoListBP afterwards so the grid shows the change,
 * then registers the success script.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Oblelor.Business;
using Oblelor.Common;
using Oblelor.AccessDataProviders;
using Oblelor.Controls;

public partial class UserOrderList : System.Web.UI.Page
{
    /// <summary>
    /// Read from the query string on every access; nothing is cached between calls.
    /// </summary>
    private int OrderID
    {
        get
        {
            string strQueryString = "OrderID";
            return RequestHelper.GetIntQueryString(strQueryString);
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs first on every request, postbacks included.
        Users.CheckAdminLogin();
        ClientScript.RegisterClientScriptBlock(GetType(), "DivSuccess", Public.GetDivSuccessHTML());
        ClientScript.RegisterClientScriptBlock(GetType(), "EditOrder", Public.GetDivProgressHTML(false));
        if (!IsPostBack)
        {
            // The first three items are not order states: one carries the sort expression ID DESC
            // and the next two the keywords deleted and admin.
            List<ListItem> liCol = new List<ListItem>();
            ListItem li = new ListItem("排序:", "ID DESC");
            liCol.Add(li);
            li = new ListItem("显示已删除订单", "deleted");
            liCol.Add(li);
            li = new ListItem("查看所有订单", "admin");
            liCol.Add(li);
            // State items carry the keyword that Orders.UpdateOrderStateType maps to their state;
            // Closed and ReturnRequest have none and keep the enum's integer value.
            li = new ListItem("预定", "Paid");
            liCol.Add(li);
            li = new ListItem("普通", "Delivered");
            liCol.Add(li);
            li = new ListItem("加急", "Suspended");
            liCol.Add(li);
            li = new ListItem("忙", "Confirmed");
            liCol.Add(li);
            li = new ListItem("有事", ((int)OrderStateType.Closed).ToString());
            liCol.Add(li);
            li = new ListItem("定期", ((int)OrderStateType.ReturnRequest).ToString());
            liCol.Add(li);
            ddlOperate.DataSource = liCol;
            ddlOperate.DataTextField = "Text";
            ddlOperate.DataValueField = "Value";
            ddlOperate.DataBind();
            ShowOrderInfoListBP();
        }
    }

    private void ShowOrderInfoListBP()
    {
        int recordCount = 0;
        int pageSize = 20;

        // recordCount is passed by ref so the provider can set the total, which the pager needs
        // with the 20-row page size to work out its pages.
        List<OrderInfo> orderInfoCol = DatabaseProvider.GetInstance().GetOrderInfosByPage(this.OrderID, pageSize, ref recordCount, string.Empty, OrderStateType.UnPay);
        plPage.RecordCount = recordCount;
        plPage.PageSize = pageSize;
        gvOrderList.DataSource = orderInfoCol;
        gvOrderList.DataBind();
    }

    public static string ShowOrderStateTypeStr(OrderStateType oType)
    {
        return Orders.GetOrderStateTypeStr(oType);
    }

    protected void gvOrderList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Header and footer rows have DataItemIndex -1, so only data rows get the hover highlight,
        // which saves the old colour in a page-level script variable and restores it on mouse-out.
        if (e.Row.DataItemIndex != -1)
        {
            e.Row.Attributes.Add("onmouseover", "previousColor=this.style.backgroundColor;this.style.backgroundColor='#EEE'");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=previousColor");
            e.Row.Attributes.Add("ROW_ATTRIBUTE_NAME", "ROW_ATTRIBUTE_VALUE");
        }
    }
    protected void gvOrderList_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        //删除
        HiddenField hfOrderID = (HiddenField)gvOrderList.Rows[e.RowIndex].FindControl("hfOrderID");
        // int.Parse throws if the hidden field holds no integer.
        DatabaseProvider.GetInstance().DelOrderInfoByID(int.Parse(hfOrderID.Value));
        ShowOrderInfoListBP();
        ClientScript.RegisterClientScriptBlock(GetType(), "DEL", Public.GetDivSuccessScript(false), true);
    }
    protected void btnSend_Click(object sender, EventArgs e)
    {
        string strOrderStateType = ddlOperate.SelectedValue;
        string strOrderK = HttpContext.Current.Request.Form["OrderK"];
        // OrderK comes straight from the posted form, not from a server control. When it is absent
        // no update runs, but the grid is still rebound and the success message still shown.
        if (strOrderK != null)
        {
            Orders.UpdateOrderStateType(strOrderStateType, strOrderK);
        }
        ShowOrderInfoListBP();
        ClientScript.RegisterClientScriptBlock(GetType(), "SEND", Public.GetDivSuccessScript(false), true);
    }
}
