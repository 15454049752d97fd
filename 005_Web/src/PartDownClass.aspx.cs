/*
 * Renders an admin page that lists download classes and offers custom pages to choose from, after
 * checking the admin login. Page_Load rebuilds style text from the stored text styles on every
 * request, filling the public Styles field and the style list literal. It binds the list controls
 * only on the first load, so postbacks keep their state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Oblelor.Business;
using Oblelor.AccessDataProviders;
using Oblelor.Common;

public partial class PartDownClass : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();
        List<TextStyleInfo> textStyles = DatabaseProvider.GetInstance().GetTextStyleInfos();
        StringBuilder Styles = new StringBuilder();

        foreach (TextStyleInfo style in textStyles)
        {
            Styles.Append(AppTextStyle.GetTextStyle(style));
        }

        StringBuilder textList = new StringBuilder();
        foreach (TextStyleInfo style in textStyles)
        {
            textList.Append(AppTextStyle.GetStyleLi(style));
        }

        this.Styles= Styles.ToString();

        ltTextStyleList.Text = textList.ToString();

        // Binding only when not a postback keeps view-state values, such as the dropdown
        // selection, from being reset.
        if (!Page.IsPostBack)
        {
            ListBind();            
        }   

    }

    private void ListBind()
    {
        DataTable dt = Apps.GetDownClassDataTable();
        rptDownClassList.DataSource = dt;
        rptDownClassList.DataBind();
        List<PageInfo> infos = Oblelor.AccessDataProviders.DatabaseProvider.GetInstance().GetPageInfos(PageType.CustomPage);
        ListItemCollection items = new ListItemCollection();
        // This fixed first entry, with value 0, comes before the real page IDs, which keep the
        // provider's order.
        items.Add(new ListItem(string.Intern("所有可用"), string.Intern("0")));
        foreach (PageInfo pi in infos)
        {
            items.Add(new ListItem(pi.PageName, pi.PageID.ToString()));
        }
        ddlPages.DataSource = items;
        
        ddlPages.DataTextField = string.Intern("Text");
        ddlPages.DataValueField = string.Intern("Value");
        ddlPages.DataBind();
    }
    protected void rptDownClassList_ItemCreated(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType != ListItemType.Item && e.Item.ItemType != ListItemType.AlternatingItem)
        {
            return;
        }
    }

    /// <summary>
    /// Holds the joined style text built in Page_Load and stays empty until that runs.
    /// </summary>
    public string Styles = string.Empty;

}
