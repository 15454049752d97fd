/*
 * Lists the news classes whose parent ID comes from the uid query string, for admin users, and
 * shows each one with links to its news and to its own children. Page_Load checks the admin login,
 * then binds only on the first request. BindNewsClassList fills the repeater, which raises
 * ItemCreated for each row, and then sets the heading and a summary literal.
 */
using System;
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

public partial class NewsClassList : System.Web.UI.Page
{
    private int ParentClassID
    {
        get { return RequestHelper.GetIntQueryString("uid"); }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();
        if (!IsPostBack)
        {
            BindNewsClassList();
        }
    }

    private void BindNewsClassList()
    {
        int uid = ParentClassID;
        List<NewsClassInfo> infos = DatabaseProvider.GetInstance().GetNewsClassInfosByParentID(uid);

        this.rptNewsClassList.DataSource = infos;
        this.rptNewsClassList.DataBind();

        // If no class has the ID uid, the heading stays unset and ename falls back to -1.
        NewsClassInfo parentClassInfo = DatabaseProvider.GetInstance().GetNewsClassInfoByID(uid);
        if (parentClassInfo != null)
        {
            this.ltClassName.Text = string.Format("分类<font color='red'>{0}</font>的下级分类列表", parentClassInfo.ClassName);
        }

        ltParentID.Text = string.Format("uid={0}&ename={1}&cname={2}",
            uid,
            parentClassInfo == null ? -1 : parentClassInfo.ParentID,
            infos.Count);
    }

    protected void rptNewsClassList_ItemCreated(Object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            NewsClassInfo newsClass = e.Item.DataItem as NewsClassInfo;
            // DataItem is set only during DataBind; when rows are re-created on postback it is
            // null, so those rows rely on view state.
            if (newsClass == null) return;
            Literal ltIndex = e.Item.FindControl("ltIndex") as Literal;
            Literal ltName = e.Item.FindControl("ltName") as Literal;
            Literal ltCount = e.Item.FindControl("ltCount") as Literal;

            ltIndex.Text = string.Format("<!--<input name='ids' value='{0}' type='checkbox'>-->{1}", newsClass.ClassID, newsClass.ClassName);

            ltName.Text = string.Format("<a target='_blank' href='../NewsList.aspx?cid={0}'>[{1}]</a>", newsClass.ClassID, newsClass.NewsCount);
            // Links back to this page with the child's ID as uid, so each click moves one level
            // down the class tree.
            ltCount.Text = string.Format("<a href='NewsClassList.aspx?uid={0}&n={1}'>[{1}]</a>", newsClass.ClassID, newsClass.SubCount);
        }
    }
}
