/*
 * Admin page for editing the site's base settings: site name, title, keyword, description, and the
 * big and small photo widths and heights. Page_Load runs the admin login check, registers the
 * success and progress markup, and fills the text boxes from SiteBaseConfigs only on the first
 * request. Saving reloads the stored config, copies every box into it, saves it and registers a
 * success script.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Oblelor.Controls;
using Oblelor.Common.Config;
using Oblelor.Business;
using Oblelor.Common;

public partial class SiteBaseConfigEdit : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();

        // Registered on every request, postbacks included; the distinct keys keep each block from
        // being emitted twice.
        ClientScript.RegisterClientScriptBlock(GetType(), "SuccessBar", Public.GetDivSuccessHTML());
        ClientScript.RegisterClientScriptBlock(GetType(), "DotShowBar", Public.GetDivProgressHTML(false));

        // Filling only on the first load matters: on a postback, refilling would replace the
        // user's edits before btnSave_Click reads them.
        if (!IsPostBack)
        {
            // 加载配置
            LoadConfigs();
        }
    }

    private void LoadConfigs()
    {
        SiteBaseConfigInfo siteBaseConfigInfo = SiteBaseConfigs.GetBaseConfig();

        NTextBox tbBigPhotoHeight = this.tbBigPhotoHeight;
        int bigPhotoHeight = siteBaseConfigInfo.BigPhotoHeight;
        tbBigPhotoHeight.Text = bigPhotoHeight.ToString();
        var smallPhotoWidth = siteBaseConfigInfo.SmallPhotoWidth;
        tbSmallPhotoWidth.Text = smallPhotoWidth.ToString();

        this.tbTitle.Text = siteBaseConfigInfo.Title;
        this.tbKeyword.Text = siteBaseConfigInfo.Keyword;
        var bigPhotoWidth = siteBaseConfigInfo.BigPhotoWidth;
        tbBigPhotoWidth.Text = bigPhotoWidth.ToString();
        this.tbDescription.Text = siteBaseConfigInfo.Description;
        this.tbSiteName.Text = siteBaseConfigInfo.SiteName;

        NTextBox tbSmallPhotoHeight = this.tbSmallPhotoHeight;
        int smallPhotoHeight = siteBaseConfigInfo.SmallPhotoHeight;
        tbSmallPhotoHeight.Text = smallPhotoHeight.ToString();
    }
    protected void btnSave_Click(object sender, EventArgs e)
    {
        // Starting from the stored config means any properties this form doesn't set keep their
        // current values.
        SiteBaseConfigInfo root = SiteBaseConfigs.GetBaseConfig();

        // int.Parse throws on empty, non-numeric or out-of-range text such as "abc", so SaveConfig
        // below is never reached.
        root.BigPhotoHeight = int.Parse(tbBigPhotoHeight.Text);
        root.BigPhotoWidth = int.Parse(tbBigPhotoWidth.Text);
        root.Description = tbDescription.Text;
        root.Keyword = tbKeyword.Text;
        root.SiteName = tbSiteName.Text;
        root.SmallPhotoHeight = int.Parse(tbSmallPhotoHeight.Text);
        root.SmallPhotoWidth = int.Parse(tbSmallPhotoWidth.Text);
        root.Title = tbTitle.Text;
        SiteBaseConfigs.SaveConfig(root);
        // Passing true makes ClientScript wrap the script in script tags.
        ClientScript.RegisterClientScriptBlock(GetType(), "ConfigSaveOK", Public.GetDivSuccessScript(false), true);
    }
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(Context.Profile)); }
    }
    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }
}
