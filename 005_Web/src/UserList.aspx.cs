/*
 * Admin-only page that lists users twenty per page, filtered by the "state" and "offset"
 * query-string values, and lets the operator delete a user or apply one drop-down operation to
 * several checked users. Page_Load checks the admin login, registers the success and progress
 * markup, and highlights the current group link on every request. Only on the first load does it
 * fill the operation drop-down and bind the grid. BindUserList is the shared binding path: it
 * rereads the query string each time and is rerun after a delete or bulk action so the grid
 * reflects the change.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Oblelor.Business;
using Oblelor.AccessDataProviders;
using Oblelor.Common;
using System.Drawing;

public partial class UserList : System.Web.UI.Page
{
    /// <summary>
    /// 获取页面偏移量
    /// </summary>
    /// <returns></returns>
    private int offset
    {
        get
        {
            // Read from the URL on every access rather than kept in view state, so the page
            // position survives postbacks only because the query string does.
            return RequestHelper.GetIntQueryString("offset");
        }
    }

    #region 操作状态类型
    /// <summary>
    /// 获取当前所属行政部门
    /// </summary>
    private Oblelor.Common.GroupType state
    {
        get
        {
            //- 1：表示内部员工  2：表示外部员工
            int groupType = RequestHelper.GetIntQueryString("state");
            // Any value other than Administrator or Register, including a missing or zero parameter,
            // falls through to All, and only that branch sets the group label as a side
            // effect.
            if(groupType == (int)Oblelor.Common.GroupType.Administrator)
            {
                return Oblelor.Common.GroupType.Administrator; 
            }
            else if (groupType == (int)Oblelor.Common.GroupType.Register)
            {
                return Oblelor.Common.GroupType.Register;
            }
            else { ltGroupName.Text = "(行政部门)"; return Oblelor.Common.GroupType.All; }
        }
    }
    #endregion
    #region 初始化
    /// <summary>
    /// 页面加载
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before any other work on every request, postbacks included, so the event handlers
        // below are gated by it too.
        Users.CheckAdminLogin();
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "divSuccess", Public.GetDivSuccessHTML());
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "divProgress", Public.GetDivProgressHTML(false));
        // Called outside the postback check, so the label and link colours are set again on every
        // request.
        ShowGroupLinks();
        if (!IsPostBack)
        {
            //生成查询组
            List<UserGroupInfo> userGroupInfos = DatabaseProvider.GetInstance().GetUserGroupInfoByAll();
            ListItemCollection listItem = new ListItemCollection();
            // The placeholder has an empty value; whatever value is selected, including this one,
            // reaches Users.UpdateUserState unchanged from btnSend_Click.
            listItem.Add(new ListItem("选择分组", ""));
            listItem.Add(new ListItem("内部员工", "1"));
            listItem.Add(new ListItem("外部员工", "2"));
            listItem.Add(new ListItem("行政部门", "9"));
            foreach (UserGroupInfo userGroupInfo in userGroupInfos)
            {
                // Group entries carry a "grpset" prefix so their values stay apart from the
                // numeric codes above.
                listItem.Add(new ListItem("[" + userGroupInfo.GroupName + "]", "grpset" + userGroupInfo.GroupID));
            }
            //加入查询条件
            ddlOperate.DataValueField = "Value";
            ddlOperate.DataTextField = "Text";
            this.ddlOperate.DataSource = listItem;
            this.ddlOperate.DataBind();
            //生成分页列表
            BindUserList();
        }
    }
    #endregion
    #region 显示部门链接
    /// <summary>
    /// 显示部门链接
    /// </summary>
    private void ShowGroupLinks()
    {
        // The state property is reparsed on each evaluation; in the All case each read also sets
        // ltGroupName, and neither branch here overwrites that label.
        if (state == Oblelor.Common.GroupType.Administrator)
        {
            this.ltGroupName.Text = "内部员工";
            this.hlAdministrator.ForeColor = Color.Red;
        }
        else if (state == Oblelor.Common.GroupType.Register)
        {
            this.ltGroupName.Text = "外部员工";
            this.hlRegister.ForeColor = Color.Red;
        }
        hlAdministrator.NavigateUrl = "~/Public/Administrator.aspx";
        hlRegister.NavigateUrl = "~/Public/Register.aspx";
    }
    #endregion
    #region 生成数据
    private void BindUserList() {
            int pageSize = 20;
            int recordCount = 0;
            List<Oblelor.Common.UserInfo> userInfos;
            // recordCount is passed by ref and carries back the total number of matching rows,
            // which the pager needs as well as the twenty rows returned for this page.
            userInfos = DatabaseProvider.GetInstance().GetUserInfosByPage(
               string.Empty
               , this.offset
               , pageSize, ref recordCount
                , this.state
               );
            this.plPage.RecordCount = recordCount;
            this.plPage.PageSize = pageSize;
            this.gvUser.DataSource = userInfos;
            this.gvUser.DataBind();
    }
    #endregion
    #region 显示部门权限
    /// <summary>
    /// 显示部门权限
    /// </summary>
    /// <param name="state"></param>
    /// <returns></returns>
    public static string ShowGroupType(Oblelor.Common.GroupType state)
    {
        // Every value other than these two, All included, yields an empty string.
        switch (state)
        {
            case Oblelor.Common.GroupType.Administrator:
                return "内部员工";
            case Oblelor.Common.GroupType.Register:
                return "外部员工";
            default:
                return "";
        }
    }    
    #endregion
    #region 绑定数据列表
    /// <summary>
    /// 绑定数据列表
    /// </summary>
    protected void gvUser_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Header and footer rows have a DataItemIndex of -1, so the hover behaviour is attached to
        // data rows only.
        if (e.Row.DataItemIndex != -1)
        {
            // The row's previous class is saved in the script variable OldClass so the mouseout
            // handler can restore it.
            e.Row.Attributes.Add("onmouseover", "OldClass=this.className;this.className='currentRow'");
            e.Row.Attributes.Add("onmouseout", "this.className=OldClass");
            e.Row.Attributes.Add("style", "cursor:pointer");
        }
    }
    #endregion
    #region 删除
    /// <summary>
    /// 删除
    /// </summary>
    protected void gvUser_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {

        //确定被删除的对象
        HiddenField hfId = (HiddenField)this.gvUser.Rows[e.RowIndex].FindControl("hfId");

        //删除操作
        DatabaseProvider.GetInstance().DelUserInfoByIds(hfId.Value);
        //重新绑定
        BindUserList();
        // The success script is registered after rebinding, so the message appears over the
        // refreshed list.
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "script", Public.GetDivSuccessScript(false), true);
    }
    #endregion
    #region 批量处理
    /// <summary>
    /// 批量处理
    /// </summary>
    protected void btnSend_Click(object sender, EventArgs e)
    {

        //获取操作状态
        string state = this.ddlOperate.SelectedValue;
        // Checkboxes that share the name "userList" post their checked values joined by commas;
        // with none checked the field is absent and the value is null.
        string userIds = this.Request.Form["userList"];
        if (userIds != null)
        {
            //调用方法
            Users.UpdateUserState(state, userIds);
        }
        //重新绑定
        BindUserList();
        // The grid is rebound and the success script registered even when no users were checked
        // and no update ran.
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "script", Public.GetDivSuccessScript(false), true);
    } 
    #endregion
}
