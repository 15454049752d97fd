/*
 * Admin page code-behind that requires an admin login before doing anything else. On every request
 * it reads all stored text styles and turns them into CSS text and list-item markup. On first load
 * only, it also fills a product-class repeater and a drop-down of custom pages. Styles is a public
 * string so the page markup can emit it, while the list items go into ltTextStyleList.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Web.Profile;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Oblelor.AccessDataProviders;
using Oblelor.Business;
using Oblelor.Common;
using System.Web.SessionState;

public class PartProductList : System.Web.UI.Page, IRequiresSessionState
{
    protected Repeater rptProductClassList;
    protected CheckBox cbEnableBuy, cbRecommendType, cbGoodType, cbNewType;
    protected DropDownList ddlPages;

    protected DropDownList ddlScrollArrow, ddlScrollType;
    protected TextBox tbPageDescriptionText, tbFirstPageText, tbPrevPagesText, tbLastPageText, tbNextPagesText, tbScrollDistance;
    protected Literal ltTextStyleList;
    protected HtmlForm form1;

    public string Styles = string.Empty;

    protected DefaultProfile Profile => (DefaultProfile)Context.Profile;

    protected System.Web.HttpApplication ApplicationInstance => Context.ApplicationInstance;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before any style or page data is read.
        Users.CheckAdminLogin();

        List<TextStyleInfo> textStyleInfos = DatabaseProvider.GetInstance().GetTextStyleInfos();

        var styles = new StringBuilder();
        var styleItems = new StringBuilder();

        // Each style adds one CSS fragment and one list item, so both outputs keep the same order.
        // An empty list leaves both strings empty.
        foreach (TextStyleInfo textStyleInfo in textStyleInfos)
        {
            var styleName = AppTextStyle.GetTextStyle(textStyleInfo);
            styles.Append(styleName);

            var newStyle = AppTextStyle.GetStyleLi(textStyleInfo);
            styleItems.Append(newStyle);
        }
        Styles = styles.ToString();

        ltTextStyleList.Text = styleItems.ToString();

        // Styles are rebuilt on every request, but the bound controls are filled only on the first
        // request. Rebinding on a postback would replace the user's selected page.
        if (!IsPostBack)
            SetPageInfosDropDown();
    }

    void SetPageInfosDropDown()
    {
        DataTable dataTable = Apps.GetProductClassDataTable();

        rptProductClassList.DataSource = dataTable;
        rptProductClassList.DataBind();

        var dataSource = DatabaseProvider.GetInstance().GetPageInfos(PageType.CustomPage);

        var pageItems = new ListItemCollection();
        // The placeholder entry stays at index 0, ahead of the custom pages. With no custom pages,
        // it is the only choice.
        pageItems.Add(new ListItem("DEFAULT_PAGE_TEXT", "DEFAULT_PAGE_VALUE"));

        foreach (PageInfo pageInfo in dataSource)
            pageItems.Add(new ListItem(pageInfo.PageName, pageInfo.PageID.ToString()));

        ddlPages.DataSource = pageItems;
        // These names bind to the Text and Value properties of ListItem, so a page with PageID 7
        // gets the value "7".
        ddlPages.DataTextField = "Text";
        ddlPages.DataValueField = "Value";
        ddlPages.DataBind();
    }

    protected void rptProductClassList_ItemCreated(object sender, RepeaterItemEventArgs e)
    {
    }
}
