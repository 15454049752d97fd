/*
 * An admin page for adding or editing one download record. The record id, class id and return
 * address come from the query string. On the first load, BindAppInfo fills the class dropdown and,
 * when an id is given, fills the form from the stored record. On save, btnSave_Click loads that
 * record, or creates a new one, copies the form values into it and then updates or adds it. It
 * then registers scripts that show a success message and navigate away.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

using Oblelor.Common;
using Oblelor.Common.Config;
using Oblelor.Business;
using Oblelor.AccessDataProviders;
using Oblelor.Controls;

public class DownShowEdit : System.Web.UI.Page, IRequiresSessionState {

    protected Literal ltPageTitle;
    protected Literal ltParentID;
    protected NTextBox tbTitle;
    protected DropDownList ddlDownClass;
    protected Image imgPhoto;
    protected HiddenField hdPhoto;
    protected HtmlInputText tbRealName;
    protected CheckBox cbRecommendType;
    protected NTextBox tbDownCount;
    protected NTextBox tbUploadDate;
    protected TextBox tbDescription;
    protected Editor eDownContent;
    protected NButton btnSave;
    protected HtmlForm form1;

    /// <summary>
    /// This and the next two properties read the query string again on every access. A Web Forms
    /// postback goes to the same URL, so the save handler sees the same cid, id and backurl values.
    /// </summary>
    private int ClassID
    {
        get { return RequestHelper.GetIntQueryString("cid"); }
    }

    private int DownShowID
    {
        get { return RequestHelper.GetIntQueryString("id"); }
    }

    private string BackUrl
    {
        get { return RequestHelper.GetStringQueryString("backurl"); }
    }

    protected void Page_Load(object sender, EventArgs e) {

        Users.CheckAdminLogin();

        // These blocks are registered before the IsPostBack check, so they are also emitted on the
        // save postback, where the success script is added.
        ClientScript.RegisterClientScriptBlock(GetType(), "成功提示", Public.GetDivSuccessHTML());
        ClientScript.RegisterClientScriptBlock(GetType(), "进度条", Public.GetDivProgressHTML(false));

        if ( !IsPostBack) {

            BindAppInfo();

            // If no class matches cid, the page title stays empty, but the parent id literal is
            // still written.
            DownClassInfo classInfo = DatabaseProvider.GetInstance().GetDownClassInfoByID(ClassID);

            if (classInfo != null)
            {
                if (DownShowID <= 0)
                {
                    ltPageTitle.Text = string.Format("{0} - 新增下载", classInfo.ClassName);
                }
                else
                {
                    ltPageTitle.Text = string.Format("{0} - 编辑下载", classInfo.ClassName);
                }
            }

            ltParentID.Text = string.Format("{0}", ClassID);
        }

    }

    private void BindAppInfo() {

        ddlDownClass.DataSource = Apps.GetDownClassDataTable();
        ddlDownClass.DataValueField = "ID";
        ddlDownClass.DataTextField = "ClassName";
        ddlDownClass.DataBind();

        ListItemCollection items = ddlDownClass.Items;

        // Items are matched against cid as strings. If none matches, the dropdown keeps its
        // default first item selected.
        for (int i = 0; i < items.Count; i++) {
            if (items[i].Value == ClassID.ToString()) {
                items[i].Selected = true;
                break;
            }
        }

        // A positive id means edit mode. Zero or a missing id means a new record.
        if (DownShowID > 0) {

            SiteBaseConfigInfo config = SiteBaseConfigs.GetBaseConfig();

            DownShowInfo download = DatabaseProvider.GetInstance().GetDownShowInfoByID(DownShowID);

            tbTitle.Text = download.Title;
            cbRecommendType.Checked = download.RecommendType == RecommendType.Recommend ? true : false;
            tbDownCount.Text = download.DownCount.ToString();
            tbUploadDate.Text = download.UploadDate.ToString("yyyy-MM-dd");
            tbDescription.Text = download.Description;
            hdPhoto.Value = download.Photo;
            tbRealName.Value = download.RealName;
            eDownContent.Text = download.DownContent;

            
            // The image URL joins the site URL, the small-photo path and the file name with
            // nothing added between them.
            if (download.Photo != string.Empty)
            {
                imgPhoto.ImageUrl = string.Format("{0}{1}{2}", SiteHelper.SiteUrl, config.SmallPhotoPath, download.Photo);
            }
            else
            {
                imgPhoto.Attributes.Add("style", "display:none");
            }


        } else
        {
            // The date uses the same yyyy-MM-dd format that the save handler later passes to
            // DateTime.Parse.
            tbUploadDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            imgPhoto.Attributes.Add("style", "display:none");
        }

    }



    protected void btnSave_Click(object sender, EventArgs e) {

        DownShowInfo download;

        // In edit mode the stored record is reloaded, so its properties not set below keep their
        // saved values.
        if (DownShowID > 0)
        {
            download = DatabaseProvider.GetInstance().GetDownShowInfoByID(DownShowID);
            
        }
        else
        {
            download = new DownShowInfo();
        }

        download.RecommendType = cbRecommendType.Checked ? RecommendType.Recommend : RecommendType.Normal;

        download.Title = tbTitle.Text;
        download.RealName = tbRealName.Value;
        // DateTime.Parse and int.Parse throw FormatException when the text does not parse.
        download.UploadDate = DateTime.Parse(tbUploadDate.Text);
        download.Description = tbDescription.Text;
        download.DownContent = eDownContent.Text;
        download.DownCount = int.Parse(tbDownCount.Text);
        download.ClassID = int.Parse(ddlDownClass.SelectedValue);
        download.Photo = hdPhoto.Value;
        // OrderID is set to 0 on both add and update.
        download.OrderID = 0;

        if (DownShowID > 0)
        {
            DatabaseProvider.GetInstance().UpdateDownShowInfo(download);
        }
        else
        {
            DatabaseProvider.GetInstance().AddDownShowInfo(download);
        }

        ClientScript.RegisterClientScriptBlock(GetType(), "操作成功", Public.GetDivSuccessScript(false), true);

        string gotoPage;

        // With no backurl, the page returns to the list for the current class; for example, cid=5
        // gives DownShowList.aspx?cid=5.
        if (BackUrl == string.Empty)
        {
            gotoPage = "DownShowList.aspx?cid=" + ClassID;
        }
        else
        {
            gotoPage = BackUrl;
        }

        ClientScript.RegisterClientScriptBlock(GetType(), "页面跳转", Public.GoToPrevPageScript(gotoPage, false), true);

    }

}
