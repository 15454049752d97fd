/*
 * Each load first calls Users.CheckAdminLogin, then reads the text styles from the database and
 * builds two strings from them. One string goes into the public Styles field. The other is set as
 * the text of the ltTextStyleList literal.
 */
using System;
using System.Collections.Generic;
using Oblelor.AccessDataProviders;
using Oblelor.Business;
using Oblelor.Common;
using System.Text;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;


public class PartProductShow : Page, IRequiresSessionState
{
    #region 属性
    protected DefaultProfile Profile { get { return (DefaultProfile)this.Context.Profile; } }
    protected HttpApplication ApplicationInstance { get { return this.Context.ApplicationInstance; } }
    #endregion

    protected System.Web.UI.WebControls.CheckBox cbEnableBuy;
	  protected System.Web.UI.WebControls.Literal ltTextStyleList;
    protected System.Web.UI.HtmlControls.HtmlForm form1;


/// <summary>
/// Stays empty if the database returns no styles.
/// </summary>
public String Styles = String.Empty;

protected void Page_Load(object sender, EventArgs e)
{
        Users.CheckAdminLogin();

    List<TextStyleInfo> styles = DatabaseProvider.GetInstance().GetTextStyleInfos();
    StringBuilder sbstyle = new StringBuilder();
    StringBuilder li = new StringBuilder();
        // Each style adds one entry to both builders in the same order, so the style text and the
        // list items match up one to one.
        foreach(TextStyleInfo style in styles)
        {
            sbstyle.Append(AppTextStyle.GetTextStyle(style));
            li.Append(AppTextStyle.GetStyleLi(style));
        }

    Styles = sbstyle.ToString();
        ltTextStyleList.Text = li.ToString();
}
}
