/*
 * Admin page that lists the news items of one column, chosen by the parId query string, in a paged
 * grid. It lets the admin delete a row or apply a batch action from a drop-down to the posted ids.
 * Page_Load checks the admin login and registers the message and progress scripts. It rebuilds the
 * header links on every request but binds the grid and drop-down only on the first request. Each
 * handler rebinds the grid after its change and registers the success message script.
 */
using System;
using System.Web.UI;
using System.Data;
using System.Web.UI.WebControls;
using Oblelor.Business;
using Oblelor.Common;
using Oblelor.AccessDataProviders;

public partial class NewsShowList : System.Web.UI.Page
{
    /// <summary>
    /// 栏目编号
    /// </summary>
    private int ParId
    {
        get { return RequestHelper.GetIntQueryString("parId"); }
    }

    /// <summary>
    /// 当前页码
    /// </summary>
    private int CurrentPage
    {
        get { return RequestHelper.GetIntQueryString("page"); }
    }

    /// <summary>
    /// 页面装载
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();

        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "1", Public.GetDivSuccessHTML());    //弹出成功消息层函数
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "3", Public.GetDivProgressHTML(false));    //弹出progress js

        NewsClassInfo nci = DatabaseProvider.GetInstance().GetNewsClassInfoByID(ParId);
        if (nci != null)
        {
            ltClassName.Text = string.Format("<a href='{0}'>{0}</a>", nci.ClassName);
        }
        // When no class is found for ParId, -1 is written as the parent id in the column list
        // link.
        ltParentID.Text = string.Format("<a href='Default.aspx?parId={0}&amp;id={1}'>栏目列表</a>", nci == null ? -1 : nci.ParentID, ParId);

        // Binding only on the first request keeps the user's drop-down choice intact for the
        // postback handlers.
        if (!IsPostBack)
        {
            BindDataGrid();
            InitControl();
        }
    }

    /// <summary>
    /// 初始化控件
    /// </summary>
    private void InitControl()
    {
        // Drop-down values are a blank entry, fixed action keys, and then one entry per news class
        // with its Id as value. The selected value goes unchanged to UpdateNewsInfoType.
        DataTable dt = Apps.GetNewsClassDataTable();
        ListItemCollection items = new ListItemCollection();

        items.Add(new ListItem("", ""));
        items.Add(new ListItem("推荐类型", "RecommendType"));
        items.Add(new ListItem("普通", "bit_append"));
        items.Add(new ListItem("推荐", "bit_appcomm"));

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            items.Add(new ListItem("注释" + dt.Rows[i]["ClassName"] + "--", dt.Rows[i]["Id"].ToString()));
        }

        ddlOperate.DataSource = items;
        ddlOperate.DataTextField = "Text";
        ddlOperate.DataValueField = "Value";
        ddlOperate.DataBind();
    }

    /// <summary>
    /// 绑定数据
    /// </summary>
    private void BindDataGrid()
    {
        int pageSize = 15;
        int nodeId = 0;
        // nodeId is passed by ref and comes back holding the total record count, which the pager
        // uses together with the fixed page size of 15.
        gvNewsShowList.DataSource = DatabaseProvider.GetInstance().GetNewsShowInfosByPage(CurrentPage, pageSize, ref nodeId, ParId, RecommendType.All, string.Empty);
        gvNewsShowList.DataBind();

        plPage.RecordCount = nodeId;
        plPage.PageSize = pageSize;
    }

    /// <summary>
    /// 显示推荐类型
    /// </summary>
    public string ShowRecommendType(RecommendType type)
    {
        string typeName = "";
        // Every value other than Recommend, including All, is shown as 普通.
        switch (type)
        {
            case RecommendType.Recommend:
                typeName = "推荐";
                break;
            default:
                typeName = "普通";
                break;
        }
        return typeName;
    }

    #region 设置 DataGrid 模板列的数据
    protected void gvNewsShowList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // DataItemIndex is -1 for header and footer rows, so only data rows get the hover effect.
        if (e.Row.DataItemIndex != -1)
        {
            //鼠标移入变色，移出恢复原来背景色
            e.Row.Attributes.Add("style", "cursor:pointer;");
            // currentcolor is a page-level script variable that saves the background before the
            // highlight, so mouseout can restore it.
            e.Row.Attributes.Add("onmouseover", "currentcolor = this.style.backgroundColor; this.style.backgroundColor = '#66CCFF'");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor = currentcolor");
        }
    }
    #endregion

    #region 批量设置推荐类型
    protected void btnSend_Click(object sender, EventArgs e)
    {
        string actionValue = ddlOperate.SelectedValue;
        string value = Request.Form["idInput"];
        // When idInput is absent, nothing is updated, but the grid is still rebound and the
        // success message is still shown.
        if (value != null)
        {
            Oblelor.Business.Apps.UpdateNewsInfoType(actionValue, value);
        }
        BindDataGrid();
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "2", Public.GetDivSuccessScript(false), true);
    }
    #endregion

    #region 删除指定行
    protected void gvNewsShowList_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // The row's id comes from the hfId hidden field in its template, and int.Parse throws if
        // that value is not an integer.
        HiddenField hf = (HiddenField)this.gvNewsShowList.Rows[e.RowIndex].FindControl("hfId");
        DatabaseProvider.GetInstance().DelNewsShowInfoByID(int.Parse(hf.Value));
        BindDataGrid();
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "2", Public.GetDivSuccessScript(false), true);
    }
    #endregion
}
