/*
 * After an admin login check, loads all text styles from the database provider and, in one pass in
 * list order, builds list-item markup for the literal and style rules for the public Styles field.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.Profile;
using System.Web.SessionState;
using System.Collections.Generic;
using Oblelor.Common;
using Oblelor.Business;
using System.Text;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public class PartDownShow : System.Web.UI.Page, IRequiresSessionState
{
    /// <summary>
    /// Empty until Page_Load fills it with each style's GetTextStyle output, concatenated.
    /// </summary>
    public string Styles = string.Empty;
    protected Literal ltTextStyleList;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();
        List<TextStyleInfo> textStyles = Oblelor.AccessDataProviders.DatabaseProvider.GetInstance().GetTextStyleInfos();
        StringBuilder styleItems = new StringBuilder();
        StringBuilder styleRules = new StringBuilder();
        foreach (TextStyleInfo style in textStyles)
        {
            styleItems.Append(AppTextStyle.GetStyleLi(style));
            string styleStr = AppTextStyle.GetTextStyle(style);
            styleRules.Append(styleStr);
        }
        // With no styles, both the literal and Styles end up as empty strings.
        ltTextStyleList.Text = styleItems.ToString();
        Styles = styleRules.ToString();
    }

    protected DefaultProfile Profile
    {
        get
        {
            // Throws InvalidCastException if the context profile is not a DefaultProfile.
            return (DefaultProfile)Context.Profile;
        }
    }
    protected HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }
    }
}
