/*
 * Backs an admin page that builds text-style output from stored style records and fills a
 * product-class repeater and a custom-page dropdown. On every request, Page_Load first runs the
 * admin login check, then turns each style record into both style text and a list entry. Postbacks
 * included, the results go into the public Styles string and the ltTextStyleList literal. Only on
 * the first load does InitDropDownList bind the repeater and dropdown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Text;
using Oblelor.Common;
using Oblelor.Business;
using Oblelor.AccessDataProviders;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class PartProductClass : System.Web.UI.Page
{
    /// <summary>
    /// Empty until Page_Load assigns the concatenated style text.
    /// </summary>
    public string Styles = string.Empty;
    

	protected void Page_Load(object sender, EventArgs e)
	{
        // Runs before any database read, so the login check precedes all data access.
        Users.CheckAdminLogin();

        List<TextStyleInfo> overlaid = DatabaseProvider.GetInstance().GetTextStyleInfos();

        StringBuilder boyding = new StringBuilder();
        StringBuilder globularness = new StringBuilder();

        // A single pass fills both builders, so style text and list entries follow the order of
        // the returned records.
        foreach (TextStyleInfo item in overlaid)
        {
            string pva = AppTextStyle.GetTextStyle(item);
            boyding.Append(pva);
            string styleli = AppTextStyle.GetStyleLi(item);
            globularness.Append(styleli);
        }

        ltTextStyleList.Text = globularness.ToString();
        Styles = boyding.ToString();

        // The bindings below happen only on the first load, while the style output above is
        // rebuilt on every request.
        if (!IsPostBack)
        {
            InitDropDownList();
        }
	}

    private void InitDropDownList()
    {
        DataTable dt = Apps.GetProductClassDataTable();
        rptProductClassList.DataSource = dt;
        rptProductClassList.DataBind();

        ListItemCollection wrangling = new ListItemCollection();
        // The blank item with an empty value comes first, so the dropdown opens with no page
        // selected.
        wrangling.Add(new ListItem("", ""));
        foreach (PageInfo item in DatabaseProvider.GetInstance().GetPageInfos(PageType.CustomPage))
        {
            // Shows the page name and stores the page ID, converted to text, as the item value.
            wrangling.Add(new ListItem(item.PageName, item.PageID.ToString()));
        }
        this.ddlPages.DataSource = wrangling;
        ddlPages.DataTextField = "Text";
        ddlPages.DataValueField = "Value";
        ddlPages.DataBind();
    }

    protected void rptProductClassList_ItemCreated(object sender, RepeaterItemEventArgs e)
    {
    }
}
