/*
 * After Users.CheckAdminLogin runs, this page loads every TextStyleInfo and, in one pass, turns
 * each into list-item markup for ltTextStyleList and a CSS fragment joined into Styles.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI.WebControls;

using Oblelor.Common;
using Oblelor.AccessDataProviders;
using Oblelor.Business;

public partial class PartMsgPost : System.Web.UI.Page
{
    public string Styles;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
protected void Page_Load(object sender, EventArgs e)
    {
            Oblelor.Business.Users.CheckAdminLogin();
            List<TextStyleInfo> dataList = DatabaseProvider.GetInstance().GetTextStyleInfos();
            StringBuilder lif = new StringBuilder();
            StringBuilder styleSb = new StringBuilder();

            // Markup and CSS are appended in the same iteration, so their order matches; an empty
            // list yields two empty strings.
            foreach (TextStyleInfo dataInfo in dataList)
            {
                string theadCss = AppTextStyle.GetTextStyle(dataInfo);

                lif.Append(AppTextStyle.GetStyleLi(dataInfo));
                styleSb.Append(theadCss);
            }
            ltTextStyleList.Text = lif.ToString();
            this.Styles = styleSb.ToString();
        
    }
}
