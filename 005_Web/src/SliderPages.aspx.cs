/*
 * Prepares an admin page for adding a page. Each load runs the admin login check first. On the
 * first load it fills the header and footer drop-downs from the public pages returned by the
 * database provider, with the same fixed entry at the top of both lists.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.Profile;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.Caching;
using Oblelor.AccessDataProviders;
using Oblelor.Business;
using Oblelor.Common;
using Oblelor.Controls;

public partial class PageAdd : System.Web.UI.Page
{
    protected Oblelor.Controls.NTextBox tbPageName;
    protected Oblelor.Controls.NTextBox tbPageUrl;
    protected System.Web.UI.WebControls.DropDownList ddlPageHeads;
    protected System.Web.UI.WebControls.DropDownList ddlPageFoots;
    protected System.Web.UI.WebControls.RadioButtonList rblTargetType;
    protected Oblelor.Controls.NButton btnCreate;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();

        // Binding only on the first load means a postback does not rebind the lists and reset the
        // user's choices.
        if (!IsPostBack)
        {
            //ddlPageHeads
            List<PageInfo> pageHeads = DatabaseProvider.GetInstance().GetPageInfos(PageType.Public);

            ListItemCollection items = new ListItemCollection();
            // This fixed entry is added before the loop, so it always sits at index 0, above every
            // page.
            items.Add(new ListItem("(unreadable)", "(unreadable)"));
            foreach (PageInfo pageInfo in pageHeads)
            {
                // The item value is the page ID as text, so code reading the selection must parse
                // it back to an ID.
                items.Add(new ListItem(pageInfo.PageName, pageInfo.PageID.ToString()));
            }

            ddlPageHeads.DataSource = items;
            // These names bind to the Text and Value properties of each ListItem in the
            // collection.
            ddlPageHeads.DataTextField = "Text";
            ddlPageHeads.DataValueField = "Value";
            ddlPageHeads.DataBind();

            //ddlPageFoots
            ddlPageFoots.DataSource = items;
            // The footer list reuses the same collection, so both drop-downs offer identical
            // entries in the same order.
            ddlPageFoots.DataTextField = "Text";
            ddlPageFoots.DataValueField = "Value";
            ddlPageFoots.DataBind();
        }
    }
}
