/*
 * An admin page that loads every text style from the database and renders each one two ways: as
 * style markup, exposed through the public Styles field, and as list entries placed in the
 * ltTextStyleList literal. Page_Load calls Users.CheckAdminLogin before anything is read, then
 * fills both outputs in a single pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Text;
using Oblelor.Common;
using Oblelor.Business;
using Oblelor.AccessDataProviders;

using System.Resources;
public partial class PartMsgList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    public string Styles;

    public PartMsgList()
    {
        // Starting as empty rather than null lets markup read Styles safely before Page_Load
        // assigns it.
        Styles = string.Empty; 
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();

        List<TextStyleInfo> sInfos = DatabaseProvider.GetInstance().GetTextStyleInfos();

        StringBuilder sb = new StringBuilder();
        StringBuilder sbList = new StringBuilder();

        // Both builders are filled in the same loop, so each style's definition and list entry
        // keep matching positions; with no styles, both outputs stay empty.
        foreach (TextStyleInfo styleInfo in sInfos)
        {
            sb.Append(AppTextStyle.GetTextStyle(styleInfo));
            sbList.Append(AppTextStyle.GetStyleLi(styleInfo));
        }

        Styles = sb.ToString();
        ltTextStyleList.Text = sbList.ToString();
    }

    protected System.Web.Profile.DefaultProfile Profile
    {
        // The cast throws if the configured profile isn't a DefaultProfile.
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }
    /// <summary>
    /// Of these control fields, the shown code only uses ltTextStyleList.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.TextBox tbPageDescriptionText;
    protected System.Web.UI.WebControls.TextBox tbFirstPageText;
    protected System.Web.UI.WebControls.TextBox tbPrevPagesText;
    protected System.Web.UI.WebControls.TextBox tbLastPageText;
    protected System.Web.UI.WebControls.TextBox tbNextPagesText;
    protected System.Web.UI.WebControls.Literal ltTextStyleList;
}
