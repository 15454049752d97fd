/*
 * Admin page for adding or editing one news-show record, picked by the NewsID query value: zero or
 * less means add, positive means edit. Page_Load checks the admin login, registers the success and
 * progress divs and, on first load only, fills the class dropdown and loads the existing record
 * into the form. btnSave_Click takes the same NewsID branch to update or insert, then registers a
 * success script and a redirect. The redirect goes to FavoriteManage.aspx for the ClassID, or to
 * the Method query value when IsLocalUrl accepts it.
 */
using System;
using System.Web;

using Oblelor.Common;
using Oblelor.Common.Config;
using Oblelor.AccessDataProviders;
using Oblelor.Business;

public partial class NewsShowEdit : System.Web.UI.Page
{
    /// <summary>
    /// Each of these properties reads the query string again on every access, so their values
    /// follow the current request.
    /// </summary>
    protected int NewsID
    {
        get { return RequestHelper.GetIntQueryString("NewsID"); }
    }
    protected int ParentID
    {
        get { return RequestHelper.GetIntQueryString("ClassID"); }
    }
    protected string RequestMethod
    {
        get { return RequestHelper.GetStringQueryString("Method"); }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();

        this.Page.ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "divSuccess", Oblelor.Common.Public.GetDivSuccessHTML());
        this.Page.ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "divProgress", Oblelor.Common.Public.GetDivProgressHTML(false));

        // Binding only on first load keeps the posted control values on postback, so btnSave_Click
        // reads the user's edits and not the stored record.
        if (!IsPostBack)
        {
            LoadDateTime();

            NewsClassInfo ncInfo = DatabaseProvider.GetInstance().GetNewsClassInfoByID(ParentID);
            if (ncInfo != null)
            {
                if (NewsID <= 0)  //添加
                {
                    ltPageTitle.Text = string.Format("添加分类【{0}】信息", ncInfo.ClassName);
                }
                else  //修改
                {
                    ltPageTitle.Text = string.Format("修改分类【{0}】信息", ncInfo.ClassName);
                }
            }
            // Writes ClassID into a hidden input so it is sent along with the posted form.
            ltParentID.Text = string.Format("<INPUT id=ParentID type=hidden value={0} name=ParentID>", ParentID);
        }
    }

    private void LoadDateTime()
    {
        //绑定类别
        ddlNewsClass.DataTextField = "ClassName";
        ddlNewsClass.DataValueField = "Id";
        ddlNewsClass.DataSource = Apps.GetNewsClassDataTable();
        ddlNewsClass.DataBind();
        //如果是二级菜单直接选定当前菜单
        for (int icount = 0; icount < ddlNewsClass.Items.Count; icount++)
        {
            // Matches on the string form of ParentID; if no item matches, the dropdown keeps its
            // default selection.
            if (ddlNewsClass.Items[icount].Value == ParentID.ToString())
            {
                ddlNewsClass.Items[icount].Selected = true;
                break;
            }
        }

        // In add mode only the class list is bound and no record is read.
        if (NewsID <= 0)
        {
            imgPhoto.Attributes.Add("onmouseover", "this.style.cursor='hand'");
            return;
        }

        SiteBaseConfigInfo baseConfig = SiteBaseConfigs.GetBaseConfig();
        NewsShowInfo sInfo = DatabaseProvider.GetInstance().GetNewsShowInfoByID(NewsID);
        tbDescription.Text = sInfo.Description;
        sInfo.OrderID = 0;
        // The image URL is the site URL, then the small photo path, then the file name; an empty
        // Photo leaves ImageUrl unset.
        if (sInfo.Photo != string.Empty)
        {
            imgPhoto.ImageUrl = string.Format("{0}{1}{2}", SiteHelper.SiteUrl, baseConfig.SmallPhotoPath, sInfo.Photo);
        }
        else
        {
            imgPhoto.Attributes.Add("onclick", "javascipt:window.open(this.src);");
        }
        // The hidden field holds the current file name, and save writes it back from there.
        hdPhoto.Value = sInfo.Photo;
        eNewsContent.Text = sInfo.NewsContent;
        cbRecommendType.Checked = (sInfo.RecommendType == RecommendType.Recommend) ? true : false;
        tbTitle.Text = sInfo.Title;
    }


    /// <summary>
    /// 保存新闻
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        NewsShowInfo sInfo;
        string ActionUrl = string.Empty;

        // Both branches set AddTime to now, so an edit also resets the record's time; the edit
        // branch starts from the stored record, the add branch from a new object.
        if (NewsID > 0) //修改
        {
            sInfo = DatabaseProvider.GetInstance().GetNewsShowInfoByID(NewsID);
            sInfo.AddTime = DateTime.Now;
            // The selected item's value is the class Id bound in LoadDateTime.
            sInfo.ClassID = int.Parse(ddlNewsClass.SelectedValue);
            sInfo.Description = tbDescription.Text;
            sInfo.OrderID = 0;
            sInfo.Photo = hdPhoto.Value;
            sInfo.NewsContent = eNewsContent.Text;
            sInfo.RecommendType = (cbRecommendType.Checked) ? RecommendType.Recommend : RecommendType.Normal;
            sInfo.Title = tbTitle.Text;
            DatabaseProvider.GetInstance().UpdateNewsShowInfo(sInfo);
        }
        else //添加
        {
            sInfo = new NewsShowInfo();
            sInfo.AddTime = DateTime.Now;
            sInfo.ClassID = int.Parse(ddlNewsClass.SelectedValue);
            sInfo.Description = tbDescription.Text;
            sInfo.OrderID = 0;
            sInfo.Photo = hdPhoto.Value;
            sInfo.NewsContent = eNewsContent.Text;
            sInfo.RecommendType = (cbRecommendType.Checked) ? RecommendType.Recommend : RecommendType.Normal;
            sInfo.Title = tbTitle.Text;
            DatabaseProvider.GetInstance().AddNewsShowInfo(sInfo);
        }

        this.Page.ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "success", Oblelor.Common.Public.GetDivSuccessScript(false), true);

        ActionUrl = "FavoriteManage.aspx?ClassID=" + ParentID;
        // Method replaces the default target only when it is non-empty and passes IsLocalUrl.
        if (RequestMethod != string.Empty && IsLocalUrl(RequestMethod))
        {
            ActionUrl = RequestMethod;
        }

        this.Page.ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "action", Oblelor.Common.Public.GoToPrevPageScript(ActionUrl, false), true);
    }

    /// <summary>
    /// Rejects empty values, values starting with "//" or "/\", and any control character, quote,
    /// backslash or angle bracket, since the URL is written into a client script.
    /// </summary>
    private static bool IsLocalUrl(string url)
    {
        string value = url.Trim();
        if (value.Length == 0 || value.StartsWith("//") || value.StartsWith("/\\"))
            return false;
        foreach (char c in value)
        {
            if (c < ' ' || c == '\'' || c == '"' || c == '\\' || c == '<' || c == '>')
                return false;
        }
        int colon = value.IndexOf(':');
        int delimiter = value.IndexOfAny(new char[] { '/', '?', '#' });
        return colon < 0 || (delimiter >= 0 && delimiter < colon);
    }
}
