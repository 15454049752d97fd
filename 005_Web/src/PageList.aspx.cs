/*
 * Lists the site's pages for an administrator in a repeater and fills two identical drop-downs
 * with the public pages. The login check runs on every request. Data is bound only on the first
 * request. Binding raises ItemCreated once per row, which writes each row's links and labels as
 * raw HTML into named Literal controls.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Oblelor.Common;
using Oblelor.Business;
using Oblelor.AccessDataProviders;
using System.Collections.Generic;

public partial class PageList : System.Web.UI.Page
{
    #region 事件处理函数

    protected void Page_Load(object sender, EventArgs e)
    {
        #region 权限判断

        Users.CheckAdminLogin();

        #endregion 权限判断

        // Binding only on the first request keeps postbacks from re-binding the drop-downs, which
        // would reset their selected values.
        if (!this.IsPostBack)
        {
            this.BindData();

            this.BindPageDropDowns();
        }
    }

    private void BindData()
    {
        List<PageInfo> pageInfos = DatabaseProvider.GetInstance().GetPageInfos();
        this.rptPageList.DataSource = pageInfos;
        this.rptPageList.DataBind();
        // The count shown is the number of pages returned by the unfiltered query.
        this.ltPageCount.Text = string.Format("查询出 {0} 个异常页面。", pageInfos.Count);
    }

    private void BindPageDropDowns()
    {
        List<PageInfo> heads = DatabaseProvider.GetInstance().GetPageInfos(PageType.Public);

        ListItemCollection headCollection = new ListItemCollection();
        // The placeholder has value "0" and is inserted before the pages, so it is the default
        // selection.
        headCollection.Add(new ListItem("请选择", "0"));

        foreach (PageInfo head in heads)
        {
            headCollection.Add(new ListItem(head.PageName, head.PageID.ToString()));
        }

        this.ddlPageHeads.DataSource = headCollection;
        this.ddlPageHeads.DataTextField = "Text";
        this.ddlPageHeads.DataValueField = "Value";
        this.ddlPageHeads.DataBind();

        // The same item collection feeds the footer list, so both lists offer the same public
        // pages.
        this.ddlPageFoots.DataSource = headCollection;
        this.ddlPageFoots.DataTextField = "Text";
        this.ddlPageFoots.DataValueField = "Value";
        this.ddlPageFoots.DataBind();
    }

    /// <summary>
    /// Sets each row's HTML from its PageInfo. Header, footer and separator items are skipped by
    /// the type check.
    /// </summary>
    protected void rptPageList_ItemCreated(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            PageInfo pageInfo = e.Item.DataItem as PageInfo;
            // Items rebuilt from view state on postback carry no DataItem, so they return here
            // without setting text.
            if (pageInfo == null)
            {
                return;
            }

            #region 页面名称/默认首页/页面类型

            Literal ltPageName = e.Item.FindControl("ltPageName") as Literal;
            ltPageName.Text = string.Format("<a href=\"/admin/EditPage.aspx?pageid={0}\" title=\"{1}\"><strong>{1}</strong></a>",
                                                                    pageInfo.PageID, HttpUtility.HtmlEncode(pageInfo.PageName));

            Literal ltDefault = e.Item.FindControl("ltDefault") as Literal;
            // The span id takes the page id so each row's span is distinct. The span stays empty
            // unless DefaultType is Yes.
            ltDefault.Text = string.Format("<span id=\"default_{0}\">{1}</span>",
                                                                    pageInfo.PageID, (pageInfo.DefaultType == DefaultType.Yes) ? "默认首页" : "");

            Literal ltPageType = e.Item.FindControl("ltPageType") as Literal;
            ltPageType.Text = Apps.GetPageTypeString(pageInfo.PageType);

            #endregion

            #region 页面设计

            Literal ltTemplate = e.Item.FindControl("ltTemplate") as Literal;
            // The design link opens in a new window only when TargetType is NewWindow.
            ltTemplate.Text = string.Format("<a href=\"EditTemplate.aspx?pageid={0}\"{1}><img src=\"/Admin/styles/images/design_page.gif\" width=\"16\" height=\"16\" border=\"0\" /></a>",
                                                                pageInfo.PageID, (pageInfo.TargetType == Oblelor.Common.TargetType.NewWindow) ? " target=\"_blank\"" : "");

            #endregion

            #region 页脚配置

            //页面是版式
            string footer = string.Empty;
            // Only custom pages get visible footer link text. For other types the anchor is
            // rendered empty.
            if (pageInfo.PageType == PageType.CustomPage)
            {
                footer = "配置";
            }

            Literal ltFoot = e.Item.FindControl("ltFoot") as Literal;
            ltFoot.Text = string.Format("<a href=\"EditPageFooter.aspx?pageid={0}&action=modify\" title=\"{1}\">{2}</a>", pageInfo.PageID, HttpUtility.HtmlEncode(pageInfo.PageName), footer);

            #endregion

            #region 查看/编辑

            Literal ltView = e.Item.FindControl("ltView") as Literal;
            // Custom pages get an edit icon. Other types get a view link to /Page.aspx that opens
            // in a new window.
            if (pageInfo.PageType == PageType.CustomPage)
            {
                ltView.Text = string.Format("<a href=\"EditPage.aspx?pageid={0}\" title=\"{1}\"><img src=\"/Admin/styles/images/edit_page.gif\" border=\"0\" width=\"16\" height=\"16\" /></a>",
                                                            pageInfo.PageID, HttpUtility.HtmlEncode(pageInfo.PageName));
            }
            else
            {
                ltView.Text = string.Format("<a href=\"{1}\" target=\"_blank\" title=\"{0}\">查看</a>", pageInfo.PageID, "/Page.aspx?pageid=" + pageInfo.PageID);
            }

            #endregion

            #region 引用版式

            string link = string.Empty;
            if (pageInfo.PageType == PageType.CustomPage)
            {
                link = "引用";
            }

            Literal ltLink = e.Item.FindControl("ltLink") as Literal;
            // The pagetype query value is the enum member name, for example "CustomPage", not its
            // number.
            ltLink.Text = string.Format("<a target=\"_blank\" href=\"LinkPage.aspx?pageid={0}&pagetype={3}\" title=\"{1}\">{2}</a>",
                                                pageInfo.PageID, HttpUtility.HtmlEncode(pageInfo.PageName), link, pageInfo.PageType.ToString());

            #endregion

            #region 删除

            string delete = string.Empty;
            // Public and custom pages get empty link text. The anchor is still rendered but
            // shows nothing to click.
            if (pageInfo.PageType != PageType.Public && pageInfo.PageType != PageType.Public && pageInfo.PageType != PageType.CustomPage)
            {
                delete = "删除";
            }

            Literal ltDelete = e.Item.FindControl("ltDelete") as Literal;
            // The page name is JavaScript-string encoded for the single-quoted confirm() argument,
            // then HTML encoded because that script sits inside an onclick attribute.
            ltDelete.Text = string.Format("<a onclick=\"return confirm('确认要删除{1}吗？')\" href=\"DeletePage.aspx?pageid={0}\">{2}</a>", pageInfo.PageID, HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(pageInfo.PageName)), delete);

            #endregion
        }
    }

    #endregion 事件

    #region 构造

    public PageList()
    {
    }

    #endregion
}
