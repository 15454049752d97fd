/*
 * Admin page that lists the product-show records under one product class, 15 per page, and lets
 * the admin apply a bulk operation to the checked rows or delete a single row. Page_Load checks
 * the admin login, registers the success and progress script blocks, and writes the class name and
 * parent IDs into literals. On the first request it binds the grid and the operation dropdown. The
 * send button and row deletion change the data, call FillList again to rebind the grid, and then
 * register the success script.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Oblelor.AccessDataProviders;
using Oblelor.Business;
using Oblelor.Common;

public partial class ProductShowList : System.Web.UI.Page
{
    /// <summary>
    /// Read from the query string on each access, so it always reflects the current request URL.
    /// </summary>
    private int ParentId
    {
        get { return RequestHelper.GetIntQueryString("parentID"); }
    }

    private int PageIndex
    {
        get { return RequestHelper.GetIntQueryString("page"); }
    }

    #region 页面加载        
    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();
        ClientScript.RegisterClientScriptBlock(this.GetType(), "divSuccess", Public.GetDivSuccessHTML());
        ClientScript.RegisterClientScriptBlock(this.GetType(), "divProgress", Public.GetDivProgressHTML(false));

        ProductClassInfo productClass = DatabaseProvider.GetInstance().GetProductClassInfoByID(ParentId);
        // When no class matches ParentId, the class-name literal keeps its markup value.
        if (productClass != null)
        {
            ltClassName.Text = string.Format("\"{0}\"", productClass.ClassName);
        }
        // Example: viewing parentID=7 whose class has ParentID 3 gives "3;7", and an unknown class
        // gives "-1;7".
        ltParentID.Text = string.Format("{0};{1}", productClass == null ? -1 : productClass.ParentID, ParentId);

        // On postbacks the grid and dropdown are not rebuilt here, and the event handlers rebind
        // the grid themselves.
        if (!Page.IsPostBack)
        {
            FillList();
            Fill();
        }
    }

    private void Fill()
    {
        DataTable dt = Apps.GetProductClassDataTable();

        //获得产品信息推荐类型
        ListItemCollection items = new ListItemCollection();
        items.Add(new ListItem("移除首页推荐", "allcancel"));
        items.Add(new ListItem("加入首页推荐", "update"));
        items.Add(new ListItem("升序_热点", "HitsAsc"));
        items.Add(new ListItem("降序_热点", "HitsDesc"));
        items.Add(new ListItem("上升", "Up"));
        items.Add(new ListItem("下降", "Down"));
        items.Add(new ListItem("置顶", "Move"));
        items.Add(new ListItem("按默认排序", "Sort"));

        // Adds one option per product class with its ClassId as the value, so the dropdown mixes
        // fixed keywords with numeric IDs, and either kind is passed to UpdateProductShowInfoType.
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            items.Add(new ListItem("首页_" + dt.Rows[i]["ClassName"] + "随机推荐", dt.Rows[i]["ClassId"].ToString()));
        }

        //绑定信息推荐类型
        ddlOperate.DataSource = items;
        ddlOperate.DataTextField = "Text";
        ddlOperate.DataValueField = "Value";
        ddlOperate.DataBind();
    }

    private void FillList()
    {
        int pageSize = 15;
        int recordCount = 0;
        // recordCount is filled by reference with the total number of matching rows, which feeds
        // the pager. The recommend, good and new filters are all set to All.
        List<ProductShowInfo> products = DatabaseProvider.GetInstance().GetProductShowInfosByPage
            (PageIndex, pageSize, ref recordCount, ParentId, RecommendType.All, GoodType.All, NewType.All, String.Empty);

        this.plPage.RecordCount = recordCount;
        this.plPage.PageSize = pageSize;
        this.gvProductShowList.DataSource = products;
        this.gvProductShowList.DataBind();
    }
    #endregion

    #region 公用方法
    public string ShowNewType(NewType type)
    {
        string returnValue = "";
        if (type == NewType.New)
        {
            returnValue = "New";
        }
        else
        {
            returnValue = "Old";
        }

        return returnValue;
    }

    public string ShowRecommendType(RecommendType type)
    {
        string returnValue = "";
        if (type == RecommendType.Recommend)
        {
            returnValue = "Recommend";
        }
        else
        {
            returnValue = "UnRecommend";
        }

        return returnValue;
    }

    public string ShowGoodType(GoodType type)
    {
        string returnValue = "";
        if (type == GoodType.Good)
        {
            returnValue = "Good";
        }
        else
        {
            returnValue = "Bad";
        }

        return returnValue;
    }
    #endregion

    #region 行绑定
    protected void gvProductShowList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Header and footer rows have DataItemIndex -1, so only data rows get the hover and
        // double-click handlers.
        if (e.Row.DataItemIndex != -1)
        {
            e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='#F0F0F0'");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=''");
            e.Row.Attributes.Add("ondblclick", "Save(this)");
        }
    }
    #endregion

    #region 按钮事件
    protected void btnSend_Click(object sender, EventArgs e)
    {
        string operate = ddlOperate.SelectedValue;
        // The selected rows come from the posted checkedValue field. When it is absent, no update
        // runs, but the grid is still rebound and the success script is still shown.
        string value = Page.Request.Form["checkedValue"];
        if (value != null)
        {
            Apps.UpdateProductShowInfoType(operate, value);
        }
        FillList();

        ClientScript.RegisterClientScriptBlock(this.GetType(), "1", Public.GetDivSuccessScript(false), true);
    }
    #endregion

    #region 行删除
    protected void gvProductShowList_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // The row's hidden field holds the product ID, and int.Parse throws if its value is not an
        // integer.
        HiddenField hfProductId = (HiddenField)gvProductShowList.Rows[e.RowIndex].FindControl("hfProductId");
        DatabaseProvider.GetInstance().DelProductShowInfoByID(int.Parse(hfProductId.Value));

        FillList();

        ClientScript.RegisterClientScriptBlock(this.GetType(), "1", Public.GetDivSuccessScript(false), true);
    }
    #endregion
}
