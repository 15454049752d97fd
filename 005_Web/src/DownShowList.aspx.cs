/*
 * Admin page that lists download entries for the ClassID and TypeID in the query string, 15 per
 * page, and lets the admin apply a bulk operation or delete a row. Page_Load checks the admin
 * login, registers the success and progress blocks, and shows the class name and a parent query
 * string. It binds the grid and the operation menu only on the first request. Each action then
 * rebinds the grid and registers the success script.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Oblelor.Common;
using Oblelor.Business;
using Oblelor.AccessDataProviders;

public partial class DownShowList : System.Web.UI.Page
{
    #region Request QueryString

    private int ClassID
    {
        get { return RequestHelper.GetIntQueryString("ClassID"); }
    }

    private int TypeID
    {
        get { return RequestHelper.GetIntQueryString("TypeID"); }

    }
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "DivSuccess", Public.GetDivSuccessHTML());
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "DivProgress", Public.GetDivProgressHTML(false));
        DownClassInfo ci = DatabaseProvider.GetInstance().GetDownClassInfoByID(ClassID);
        if (ci != null)
        {
            ltClassName.Text = string.Format("管理：<em style=\"color:red\">{0}</em>", ci.ClassName);
        }
        // When the class is not found, ParentID is written as -1. For example, ParentID 2 and
        // ClassID 5 give "ParentID=2&ClassID=5".
        ltParentID.Text = string.Format("ParentID={0}&ClassID={1}", ci == null ? -1 : ci.ParentID, ClassID);
        // Binding only on the first request keeps the dropdown's posted selection. Rebinding on
        // postback would reset SelectedValue before btnSend_Click reads it.
        if (!IsPostBack)
        {
            DataBindGrid();
            DataBindMenu();
        }
    }


    /// <summary>
    /// 下载类型绑定
    /// </summary>
    private void DataBindMenu()
    {
        DataTable dt = Apps.GetDownClassDataTable();
        ListItemCollection items = new ListItemCollection();
        // The first and fourth items are a prompt and a heading, while the others carry the
        // operation value later passed to Apps.UpdateDownInfoType. Each class row adds an item
        // whose value is its ClassID.
        items.Add(new ListItem("请选择操作...", "选择操作"));
        items.Add(new ListItem("设为推荐", "bit_appcomm"));
        items.Add(new ListItem("取消推荐", "bit_append"));
        items.Add(new ListItem("下载类型：移动到", "选择栏目"));
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            items.Add(new ListItem("├ " + dt.Rows[i]["ClassName"] + "    ", dt.Rows[i]["ClassID"].ToString()));
        }
        ddlOperate.DataSource = items;
        // "text" and "value" bind to the Text and Value properties of each ListItem.
        ddlOperate.DataTextField = "text";
        ddlOperate.DataValueField = "value";
        ddlOperate.DataBind();
    }


    private void DataBindGrid()
    {
        int pageSize = 15;
        int RecordCount = 0;
        // RecordCount is filled through ref with the total match count, and plPage uses it for
        // paging.
        List<DownShowInfo> downloads = DatabaseProvider.GetInstance().GetDownShowInfosByPage(TypeID, pageSize, ref RecordCount, ClassID, RecommendType.All, string.Empty);
        gvDownShowList.DataSource = downloads;
        gvDownShowList.DataBind();
        plPage.RecordCount = RecordCount;
        plPage.PageSize = pageSize;
    }

    /// <summary>
    /// 推荐状态显示。
    /// </summary>
    /// <param name="type">推荐类型。</param>
    /// <returns>返回显示文字。</returns>
    public string ShowRecommendType(RecommendType type)
    {
        string vl = "";
        // Compares the numeric values, so any type other than Recommend shows as ordinary.
        if (Convert.ToInt32(RecommendType.Recommend) == (int)type)
        {
            vl = "推荐";
        }
        else
        {
            vl = "普通";
        }
        return vl;
    }


    /// <summary>
    /// 文件大小格式化
    /// </summary>
    public string ShowFileSize(int filesize)
    {
        string vl = "";
        vl = Public.GetFileSize(filesize);
        return vl;
    }


    /// <summary>
    /// 执行所选操作
    /// </summary>
    protected void btnSend_Click(object sender, EventArgs e)
    {

        string operation = ddlOperate.SelectedValue;
        // Reads the posted field named after the dropdown's client ID plus "_selvalue". When it is
        // absent, nothing is updated, but the grid is still rebound and the success script still
        // runs.
        string selectedIds = Request.Form[ddlOperate.ClientID + "_selvalue"];
        if (selectedIds != null)
        {
            Apps.UpdateDownInfoType(operation, selectedIds);
        }
        DataBindGrid();
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "SuccessMessage", Public.GetDivSuccessScript(false), true);
    }

    /// <summary>
    /// 列表行样式设置。
    /// </summary>
    protected void gvDownShowList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // DataItemIndex is -1 for header and footer rows, so only data rows get the hover style.
        if (e.Row.DataItemIndex != -1)
        {
            e.Row.Attributes.Add("style", "background:#ffffff");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=this.orgBackColor;");
            // Mouseover saves the current color in orgBackColor, which mouseout then restores.
            e.Row.Attributes.Add("onmouseover", "this.orgBackColor=this.style.backgroundColor;this.style.backgroundColor='#F3F5F9';");
        }
    }

    /// <summary>
    /// 刪除選定的資訊
    /// </summary>
    protected void gvDownShowList_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // The row's hidden hidFileID field holds the entry ID, and int.Parse throws if its value
        // is not numeric.
        HiddenField hidend = (HiddenField)gvDownShowList.Rows[e.RowIndex].FindControl("hidFileID");
        DatabaseProvider.GetInstance().DelDownShowInfoByID(int.Parse(hidend.Value));
        DataBindGrid();
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "SuccessMessage", Public.GetDivSuccessScript(false), true);
    }
}
