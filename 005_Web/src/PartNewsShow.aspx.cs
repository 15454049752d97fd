/*
 * Builds page content from the stored text styles after an admin login check: each style becomes
 * one list item in the ltTextStyleList literal, and its style text goes into the public Styles
 * field, which the page markup can read.
 */
using System;
using Oblelor.Common;
using System.Text;
using Oblelor.Business;
using Oblelor.AccessDataProviders;
using System.Collections.Generic;

public partial class PartNewsShow : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    public string Styles = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Called first, so the admin check comes before the styles are loaded.
        Users.CheckAdminLogin();

        //text style
        List<TextStyleInfo> textStyleInfos = DatabaseProvider.GetInstance().GetTextStyleInfos();
        StringBuilder sb = new StringBuilder();
        foreach (TextStyleInfo styleInfo in textStyleInfos)
        {
            string styleLi = AppTextStyle.GetStyleLi(styleInfo);
            sb.Append(styleLi);
        }
        ltTextStyleList.Text = sb.ToString();

        StringBuilder styleBuilder = new StringBuilder();

        // A second pass over the same list; Styles stays empty when no text styles are returned.
        foreach (TextStyleInfo styleInfo in textStyleInfos)
        {
            string textStyle = AppTextStyle.GetTextStyle(styleInfo);
            styleBuilder.Append(textStyle);
        }
        Styles = styleBuilder.ToString();
    }

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }
}
