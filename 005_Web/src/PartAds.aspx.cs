/*
 * Admin page that, after the administrator login check, loads every text style from the database
 * and builds two strings from the same list: the AppTextStyle.GetTextStyle output goes into
 * ltStyles and the GetStyleLi output into ltTextStyleList.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text;
using System.Web.SessionState;
using Oblelor.Common;
using Oblelor.Business;
using Oblelor.AccessDataProviders;
using System.Collections.Generic;

public class PartAds : System.Web.UI.Page,IRequiresSessionState
{
    protected Literal ltStyles;
    protected DropDownList ddlFloatType;
    protected DropDownList ddlPositionType;
    protected Oblelor.Controls.Editor eContent;
    protected Literal ltTextStyleList;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();

        List<Oblelor.Common.TextStyleInfo> textStyles = DatabaseProvider.GetInstance().GetTextStyleInfos();

        StringBuilder sb = new StringBuilder();
        StringBuilder sbli = new StringBuilder();
        string sbStr = null;
        string sbliStr = null;
        // One loop fills both builders, so the entries in both strings follow the same style
        // order; an empty style list leaves both literals with empty text.
        foreach (Oblelor.Common.TextStyleInfo textStyle in textStyles)
        {
            sbStr = AppTextStyle.GetTextStyle(textStyle);
            sb.Append(sbStr);
            sbliStr = AppTextStyle.GetStyleLi(textStyle);
            sbli.Append(sbliStr);
        }
        ltStyles.Text = sb.ToString();
        ltTextStyleList.Text = sbli.ToString();
    }  
}
