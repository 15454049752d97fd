using System;
using System.Text;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Oblelor.Business;
using Oblelor.Common;
using Oblelor.AccessDataProviders;

/// <summary>
/// 文件名：PartSearch.aspx.cs
/// </summary>
public partial class PartSearch : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// 页面信息管理器
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    /// <summary>
    /// 应用程序实例
    /// </summary>
    protected HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }

    #region Web 窗体设计器生成的代码
    /// <summary>
    /// 必需的设计器变量。
    /// </summary>
    protected DropDownList ddlProductPageID;
    protected DropDownList ddlNewsPageID;
    protected DropDownList ddlDownPageID;
    protected DropDownList ddlDisplayType;
    protected Literal ltTextStyleList;
    protected HtmlForm form1;
    #endregion

    public string Styles = string.Empty;

    /// <summary>
    /// 页面加载
    /// </summary>
    /// <param name="sender">对象</param>
    /// <param name="e">事件参数</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, so the admin check comes before any data is
        // read and the drop-downs are rebuilt each time.
        Users.CheckAdminLogin();

        StringBuilder sb = new StringBuilder();
        StringBuilder liBuilder = new StringBuilder();
        ListItemCollection items = new ListItemCollection();
        DataProvider provider = DatabaseProvider.GetInstance();

        // Only custom pages are loaded, and this one list fills the product, news and
        // download drop-downs alike.
        List<PageInfo> pageInfos = provider.GetPageInfos(PageType.CustomPage);

        // The blank first entry, with an empty value, lets a drop-down stay unset. It stays even
        // when no custom pages exist.
        items.Add(new ListItem("", ""));
        foreach (PageInfo item in pageInfos)
        {
            items.Add(new ListItem(item.PageName, item.PageID.ToString()));
        }

        ddlProductPageID.DataTextField = "Text";
        ddlProductPageID.DataValueField = "Value";
        ddlProductPageID.DataSource = items;
        ddlProductPageID.DataBind();

        ddlNewsPageID.DataTextField = "Text";
        ddlNewsPageID.DataValueField = "Value";
        ddlNewsPageID.DataSource = items;
        ddlNewsPageID.DataBind();

        //下载页
        ddlDownPageID.DataTextField = "Text";
        ddlDownPageID.DataValueField = "Value";

        ddlDownPageID.DataSource = items;
        ddlDownPageID.DataBind();

        // Definitions and list entries are appended in the same order as the stored styles. With
        // no styles, both outputs stay empty.
        List<TextStyleInfo> textStyles = provider.GetTextStyleInfos();
        foreach (TextStyleInfo item in textStyles)
        {
            string textStyle = AppTextStyle.GetTextStyle(item);
            string styleLi = AppTextStyle.GetStyleLi(item);

            sb.Append(textStyle);
            liBuilder.Append(styleLi);
        }

        Styles = sb.ToString();

        ltTextStyleList.Text = liBuilder.ToString();
    }
}
