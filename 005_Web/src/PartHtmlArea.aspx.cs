/*
 * After a login check, it loads all stored text styles and renders each one twice, as a style rule
 * and as a list item, into two page literals.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Oblelor.AccessDataProviders;
using Oblelor.Common;

public partial class PartHtmlArea : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Oblelor.Business.Users.CheckAdminLogin();

        List<TextStyleInfo> listTextStyle = DatabaseProvider.GetInstance().GetTextStyleInfos();

        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        System.Text.StringBuilder liSb = new System.Text.StringBuilder();
        // Both builders are filled in one pass, so rules and list items follow the same style
        // order, and an empty list leaves both literals empty.
        foreach (TextStyleInfo styleInfo in listTextStyle)
        {
            string styleRule = Oblelor.Business.AppTextStyle.GetTextStyle(styleInfo);
            sb.Append(styleRule);
            string li = Oblelor.Business.AppTextStyle.GetStyleLi(styleInfo);
            liSb.Append(li);
        }
        ltStyles.Text = sb.ToString();
        ltTextStyleList.Text = liSb.ToString();
    }
}
