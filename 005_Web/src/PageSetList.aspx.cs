/*
 * Builds an admin drop-down of pages after checking the admin login on each request. On the first
 * load only, the list gets a value-0 entry, then every non-link page from the database labeled
 * with a type prefix plus its name. The entry matching the requested page ID, or the default
 * page's ID when none is given, is preselected. Postbacks skip this rebuild.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Oblelor.AccessDataProviders;
using Oblelor.Business;
using Oblelor.Common;

public class PageSetList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected DropDownList ddlPages;
    protected HtmlForm form1;

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected new HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }

    /// <summary>
    /// Assigned only in InitDropDownList, so it stays 0 during postbacks.
    /// </summary>
    public int PageID = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();
        if (!IsPostBack)
        {
            InitDropDownList();
        }
    }

    private void InitDropDownList()
    {
        PageID = RequestHelper.GetIntQueryString(RequestParm.PageID);
        // A query value of 0 falls back to the default page's ID, so something is usually
        // preselected.
        if (PageID == 0)
        {
            PageInfo pageDefault = DatabaseProvider.GetInstance().GetPageInfoByDefault();
            PageID = pageDefault.PageID;
        }

        ListItemCollection items = new ListItemCollection();
        items.Add(new ListItem("所有页面", "0"));

        List<PageInfo> pages = DatabaseProvider.GetInstance().GetPageInfos();
        foreach (PageInfo pageInfo in pages)
        {
            // Link pages are skipped, so GetPageType's LinkPage case is never hit from this loop.
            if (pageInfo.PageType == PageType.LinkPage)
                continue;
            items.Add(new ListItem(GetPageType(pageInfo.PageType) + pageInfo.PageName, pageInfo.PageID.ToString()));
        }

        ddlPages.DataSource = items;
        ddlPages.DataTextField = "Text";
        ddlPages.DataValueField = "Value";
        ddlPages.DataBind();

        // Matches by string: with PageID 7 the item valued "7" is selected; without a match none
        // is marked.
        for (int i = 0; i < ddlPages.Items.Count; i++)
        {
            if (ddlPages.Items[i].Value == PageID.ToString())
            {
                ddlPages.Items[i].Selected = true;
                break;
            }
        }
    }

    private string GetPageType(PageType pageType)
    {
        string name = "";

        switch (pageType)
        {
            case PageType.CustomPage:
                name = "基本";
                break;
            case PageType.Public:
                name = "模块";
                break;
            case PageType.LinkPage:
                name = "";
                break;
            // Every type not listed above gets this label.
            default:
                name = "自由";
                break;
        }

        return name;
    }
}
