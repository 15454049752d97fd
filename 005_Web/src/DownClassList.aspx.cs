/*
 * Shows an admin page listing the child download classes of the class whose ID comes from the
 * ParentID query string. Page_Load checks the admin login first, then binds the list only on the
 * first request. InitItemList loads the parent record and its children, and
 * rptDownClassList_ItemCreated fills each created row. Every row links back to this page with its
 * own ClassID as ParentID, so each click drills down one level.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Profile;

using Oblelor.Common;
using Oblelor.Business;
using Oblelor.Controls;
using Oblelor.AccessDataProviders;

public class DownClassList : System.Web.UI.Page, IRequiresSessionState
{
    protected Literal ltClassName;
    protected Literal ltParentID;
    protected Repeater rptDownClassList;
    protected NButton btnCreate;
    protected NButton btnSave;
    protected HtmlForm form1;

    protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)this.Context.Profile;
        }
    }

    protected HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// Read from the query string on each access, so InitItemList reads it three times.
    /// </summary>
    private int ParentID
    {
        get
        {
            return RequestHelper.GetIntQueryString("ParentID");
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();
        if (!this.IsPostBack)
        {
            this.InitItemList();
        }
    }

    private void InitItemList()
    {
        DownClassInfo downClassInfo = DatabaseProvider.GetInstance().GetDownClassInfoByID(this.ParentID);

        List<DownClassInfo> classList = DatabaseProvider.GetInstance().GetDownClassInfoByParentID(this.ParentID);
        this.rptDownClassList.DataSource = classList;
        this.rptDownClassList.DataBind();

        // The breadcrumb is set only when the parent class exists; otherwise the literal is left
        // untouched.
        if (downClassInfo != null)
        {
            this.ltClassName.Text = string.Format("主页 » {0}", downClassInfo.ClassName);
        }
        // When the parent is missing, the second slot shows -1. For example, ParentID 5 with 3
        // children and a parent whose own ParentID is 0 prints 5, 0 and 3.
        this.ltParentID.Text = string.Format("ParentID : {0} <br> ClassName : {1} <br> Total : {2}", this.ParentID, downClassInfo == null ? -1 : downClassInfo.ParentID, classList.Count);
    }

    protected void rptDownClassList_ItemCreated(object sender, RepeaterItemEventArgs e)
    {
        Literal ltClassID = (Literal)e.Item.FindControl("ltClassID");
        Literal ltFileCount = (Literal)e.Item.FindControl("ltFileCount");
        Literal ltSubCount = (Literal)e.Item.FindControl("ltSubCount");
        bool bDataItem = (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem);
        DownClassInfo downClassInfo = e.Item.DataItem as DownClassInfo;

        // DataItem is set only while DataBind creates items, so headers, footers and rows rebuilt
        // on postback are skipped.
        if (bDataItem && downClassInfo != null)
        {
            ltClassID.Text = string.Format("<a href='DownClassList.aspx?ParentID={0}' style='color:#3072f3; text-decoration:none;'>{0}</a>", downClassInfo.ClassID, downClassInfo.ClassName);
            ltSubCount.Text = string.Format("<div style='height:26px;'>{1}</div>", downClassInfo.ClassID, downClassInfo.SubCount);
            ltFileCount.Text = string.Format("<div style='height:26px;'>{1}</div>", downClassInfo.ClassID, downClassInfo.FileCount);
        }
    }
}
