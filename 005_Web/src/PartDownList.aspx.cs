/*
 * Builds an admin page listing download classes. After the admin login check, every request turns
 * each stored text style into style text and list markup. Only the first request binds the
 * download class repeater and the custom-page dropdown, which then rely on postback state.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Oblelor.AccessDataProviders;
using Oblelor.Common;
using Oblelor.Business;
using System.Collections.Generic;
using System.Text;

public partial class PartDownList : System.Web.UI.Page
{
    public string Styles = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();
        // ################################ Bind Text Style List ################################
        List<TextStyleInfo> textStyleInfoList = DatabaseProvider.GetInstance().GetTextStyleInfos();
        // Two builders run side by side, so each style adds one piece to Styles and one to the
        // list literal, in the order the styles are returned.
        StringBuilder sbStyleContent = new StringBuilder();
        StringBuilder sbStyleLi = new StringBuilder();
        foreach (TextStyleInfo textStyleInfo in textStyleInfoList)
        {
            string textStyle = AppTextStyle.GetTextStyle(textStyleInfo);
            sbStyleContent.Append(textStyle);
            string styleLi = AppTextStyle.GetStyleLi(textStyleInfo);
            sbStyleLi.Append(styleLi);
        }
        Styles = sbStyleContent.ToString();
        ltTextStyleList.Text = sbStyleLi.ToString();
        // Binding only on first load keeps the dropdown selection that a postback brings back,
        // because rebinding would reset it.
        if (Page.IsPostBack == false)
        {
            BindList();
        }
    }

    /// <summary>
    /// 下载分类列表
    /// </summary>
    private void BindList()
    {
        // 获取下载分类
        DataTable dt = (DataTable)Apps.GetDownClassDataTable();
        rptDownClassList.DataSource = dt;
        rptDownClassList.DataBind();

        // 获得列表
        List<PageInfo> listRecentPhotos = DatabaseProvider.GetInstance().GetPageInfos(PageType.CustomPage);
        ListItemCollection lic = new ListItemCollection();
        // A leading item with empty text and value comes before all pages, so the dropdown starts
        // with no page selected.
        lic.Add(new ListItem(string.Empty, string.Empty));
        foreach (PageInfo pageInfo in listRecentPhotos)
        {
            lic.Add(new ListItem(pageInfo.PageName, pageInfo.PageID.ToString()));
        }
        ddlPages.DataSource = lic;
        // Text and Value name ListItem properties. For example, a page named About with PageID 7
        // gives an item with text About and value 7.
        ddlPages.DataTextField = "Text";
        ddlPages.DataValueField = "Value";
        ddlPages.DataBind();
    }

    /// <summary>
    /// 列表绑定
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void rptDownClassList_ItemCreated(object sender, RepeaterItemEventArgs e)
    {
    }
}
