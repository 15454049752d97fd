/*
 * After the admin login check, every load reads all stored text styles and builds two strings from
 * them. The list-item markup goes into the literal, and the style rules are kept in the public
 * Styles field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text;
using Oblelor.AccessDataProviders;
using Oblelor.Business;
using Oblelor.Common;

public partial class PartQuestions : System.Web.UI.Page
{
    protected Literal ltTextStyleList;
    protected HtmlForm form1;

    public string Styles = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();

        List<TextStyleInfo> textStyles = DatabaseProvider.GetInstance().GetTextStyleInfos();

        StringBuilder styleItems = new StringBuilder();
        StringBuilder styleRules = new StringBuilder();
        // Each style adds one list item and one rule, in the same order, so the two outputs stay
        // aligned. With no styles, both stay empty.
        foreach (var item in textStyles)
        {
            styleItems.Append(AppTextStyle.GetStyleLi(item));
            styleRules.Append(AppTextStyle.GetTextStyle(item));
        }
        Styles = styleRules.ToString();
        ltTextStyleList.Text = styleItems.ToString();
    }
}
