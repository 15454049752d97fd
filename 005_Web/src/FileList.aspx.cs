/*
 * Admin page that lists the files of the application whose id is in the query string, 15 per page,
 * and deletes them one at a time or in bulk. Each request first checks the admin login and
 * registers the success and progress HTML. The list is bound only on the first load; after a
 * postback, each delete handler rebinds it and then queues the success script. Hidden field values
 * supply control IDs and the file-name HTML format.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using Oblelor.AccessDataProviders;
using Oblelor.Business;
using Oblelor.Common;
public partial class FileList : System.Web.UI.Page
{


    private int AppID
    {

        // Read from the query string on every access; the value is not cached.
        get { return RequestHelper.GetIntQueryString("appid"); }
    }


    protected void Page_Load(object sender, EventArgs e)
    {
        /////检查登录/////  
        Users.CheckAdminLogin();
        ////////////////End//////////////////

        ClientScript.RegisterClientScriptBlock(this.GetType(), "success", Public.GetDivSuccessHTML());
        ClientScript.RegisterClientScriptBlock(this.GetType(), "loading", Public.GetDivProgressHTML(false));
        if (!IsPostBack)
        {
            BindData();
        }
    }

    /// <summary>
    /// 绑定数据
    /// </summary>
    private void BindData()
    {
        int pageSize = 15;

        int RecordCount = 0;
        // No page index is passed; RecordCount is filled by reference with the total and handed to
        // the pager.
        List<FilesInfo> objs = DatabaseProvider.GetInstance().GetFilesInfoByPage(AppID, pageSize, ref RecordCount, string.Empty);

        dlFiles.DataSource = objs;
        dlFiles.DataBind();

        plPage.RecordCount = RecordCount;
        plPage.PageSize = pageSize;
    }

    /// <summary>
    /// 删除
    /// </summary>
    protected void btnSend_Click(object sender, EventArgs e)
    {
        string strAction = ddlOperate.SelectedValue;
        // The hidden field holds the name of the posted form field that carries the selected IDs.
        // If that field is absent, the value is null and nothing is deleted, yet the list still
        // rebinds and success still shows.
        string strIDList = Request.Form[HiddenFieldDataKeys.Value];
        if (strIDList != null)
        {
            if (strAction == "delete")
            {
                DatabaseProvider.GetInstance().DelFilesInfoByIds(strIDList);
            }
        }
        BindData();
        ClientScript.RegisterClientScriptBlock(this.GetType(), "successScript", Public.GetDivSuccessScript(false), true);
    }



    /// <summary>
    /// 删除
    /// </summary>
    protected void dlFiles_DeleteCommand(object source, DataListCommandEventArgs e)
    {
        // The control ID comes from a hidden field; int.Parse throws if the stored value is not
        // numeric.
        HiddenField hfFileID = (HiddenField)e.Item.FindControl(HiddenFieldFileID.Value);
        DatabaseProvider.GetInstance().DelFilesInfoByID(int.Parse(hfFileID.Value));
        BindData();
        ClientScript.RegisterClientScriptBlock(this.GetType(), "successScript", Public.GetDivSuccessScript(false), true);
    }
    /// <summary>
    /// 绑定 列表项
    /// </summary>
    protected void dlFiles_ItemCreated(object sender, DataListItemEventArgs e)
    {
        // Header, footer and separator items carry no file.
        bool notDataItem = e.Item.ItemType != ListItemType.Item && e.Item.ItemType != ListItemType.AlternatingItem;
        if (notDataItem) return;
        var fi = e.Item.DataItem as FilesInfo;
        // DataItem is set only during DataBind, so items recreated on postback skip formatting.
        if (fi == null) return;
        var litFileName = e.Item.FindControl(LiteralFileName.Value) as Literal;
        // Placeholders: {0} is the image path derived from RealName, {1} the file ID, and {2} the
        // displayed name.
        litFileName.Text = string.Format(FileNameHtml.Value,
            Apps.GetFilesImgPath(fi.RealName),
            fi.FileID,
            fi.FileName
            );
    }




    protected System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }
    }

    protected global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(Context.Profile));
        }
    }
}
