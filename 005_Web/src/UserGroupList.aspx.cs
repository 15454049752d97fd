/*
 * Shows an admin-only grid of user groups and deletes groups either one row at a time or in bulk
 * from checked boxes. Page_Load checks the admin login on every request and binds the grid only on
 * the first load. Both delete paths pass an id string to DelUserGroupInfoByIds, reload the grid
 * from the database and register the success script.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;

public class UserGroupList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.GridView gvUserGroup;
    protected System.Web.UI.WebControls.DropDownList ddlOperate;
    protected Oblelor.Controls.NButton btnSend;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // 进行管理员验证
        Oblelor.Business.Users.CheckAdminLogin();

        // Registered on every request, postbacks included, because registered script blocks are
        // not kept between requests.
        ClientScript.RegisterClientScriptBlock(this.GetType(), "HTML", Oblelor.Common.Public.GetDivSuccessHTML());
        ClientScript.RegisterClientScriptBlock(this.GetType(), "ProgressHTML", Oblelor.Common.Public.GetDivProgressHTML(false));

        // Binding only on first load keeps the grid rows from view state, so RowDeleting can still
        // find a row by its index.
        if (!IsPostBack)
        {
            //显示列表
            BindGrid();
        }
    }

    private void BindGrid()
    {
        //显示列表
        System.Collections.Generic.List<Oblelor.Common.UserGroupInfo> productDs = Oblelor.AccessDataProviders.DatabaseProvider.GetInstance().
            GetUserGroupInfoByAll();

        gvUserGroup.DataSource = productDs;
        gvUserGroup.DataBind();
    }

    /// <summary>
    /// 获取会员组状态
    /// </summary>
    /// <param name="state">类型</param>
    /// <returns></returns>
    public static string ShowGroupType(Oblelor.Common.GroupType state)
    {
        // Any GroupType other than Administrator or Register falls through the switch and returns
        // an empty string.
        string id = "";

        switch (state)
        {
            case Oblelor.Common.GroupType.Administrator:
                {
                    id = "USER_GROUP_PRIVATE";
                    break;
                }
            case Oblelor.Common.GroupType.Register:
                {
                    id = "USER_GROUP_PUBLIC";
                    break;
                }
        }

        return id;
    }

    protected void gvUserGroup_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Header and footer rows have DataItemIndex -1, so only data rows get the hover and click
        // handlers.
        if (e.Row.DataItemIndex != -1)
        {
            e.Row.Attributes.Add("OnMouseOver", "kpiOnMouseOver(this)");
            e.Row.Attributes.Add("OnMouseOut", "kpiOnMouseOut(this)");
            e.Row.Attributes.Add("OnClick", "kpiOnClick(this)");
        }
    }

    protected void gvUserGroup_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // The row's hidden field "gvType" supplies the value that is passed as the id list for
        // that row.
        System.Web.UI.WebControls.HiddenField hf =
            (System.Web.UI.WebControls.HiddenField)gvUserGroup.Rows[e.RowIndex].FindControl("gvType");
        Oblelor.AccessDataProviders.DatabaseProvider.GetInstance().DelUserGroupInfoByIds(hf.Value);

        BindGrid();

        ClientScript.RegisterClientScriptBlock(this.GetType(), "SuccessScript", Oblelor.Common.Public.GetDivSuccessScript(false), true);
    }

    protected void btnSend_Click(object sender, EventArgs e)
    {
        // Checkboxes sharing the name chkSelect post as one comma-joined value, such as "3,7".
        // With none checked the value is null and nothing is deleted, yet the grid still rebinds
        // and success is shown.
        string hf = Request.Form["chkSelect"];
        if (hf != null)
        {
            Oblelor.AccessDataProviders.DatabaseProvider.GetInstance().DelUserGroupInfoByIds(hf);
        }

        //显示列表
        BindGrid();

        // The final true makes ASP.NET wrap the script in script tags.
        ClientScript.RegisterClientScriptBlock(this.GetType(), "SuccessScript", Oblelor.Common.Public.GetDivSuccessScript(false), true);
    }

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }
}
