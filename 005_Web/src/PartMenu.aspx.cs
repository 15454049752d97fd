/*
 * Builds an admin menu after an admin-login check by reading text-style and page records from the
 * database provider and turning them into HTML strings. The style list is fetched once and walked
 * twice: once for list items and once for style rules. Each page link opens PageMain.aspx in the
 * frame named mainFrame.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Collections.Generic;
using System.Text;

using Oblelor.Business;
using Oblelor.AccessDataProviders;
using Oblelor.Common;

public partial class PartMenu : System.Web.UI.Page
{
    /// <summary>
    /// Empty until Page_Load finishes, then holds the concatenated GetTextStyle output for every
    /// style.
    /// </summary>
    public string Styles = string.Empty;

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }

    protected HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Called before any database read.
        Users.CheckAdminLogin();

        List<TextStyleInfo> myTestList = DatabaseProvider.GetInstance().GetTextStyleInfos();

        StringBuilder styleRules;

        StringBuilder styleItems;
        styleItems = new StringBuilder();
        foreach (TextStyleInfo ts in myTestList)
        {
            string style_string;
            style_string = AppTextStyle.GetStyleLi(ts);
            styleItems.Append(style_string);
        }
        ltTextStyleList.Text = styleItems.ToString();

            List<PageInfo> myList = DatabaseProvider.GetInstance().GetPageInfos();

            StringBuilder pageItems = new StringBuilder();
 
            // fill one by one		
            foreach (PageInfo item in myList)
            {
                // PageID fills both the anchor id and the query string, e.g. PageID 7 named "Home"
                // gives id "Page_7" and href "PageMain.aspx?PageID=7".
                pageItems.AppendFormat ("\t<h2><li><a id=\"Page_{0}\" target=\"mainFrame\" href=\"PageMain.aspx?PageID={0}\" >{1}</a></li></h2>\n",
                    item.PageID, item.PageName );
            }

            ltPages.Text = pageItems.ToString();

        //locating style

            styleRules = new StringBuilder();

            // Walks the same list as the list-item loop, so rules come in the same order as items.
            foreach (TextStyleInfo ts in myTestList)
            {
                string style_string;
                style_string = AppTextStyle.GetTextStyle(ts);
                styleRules.Append(style_string);
            }

            Styles = styleRules.ToString();
    }
}
