/*
 * Admin page that lists the photos of the class named by the ClassID query string, 15 per page,
 * and deletes them either one row at a time or in bulk. Page_Load checks the admin login on every
 * request but binds the list and the operation dropdown only on the first request; postbacks keep
 * their contents from view state. Each delete path removes records through the data provider, then
 * rebinds the list so it shows the change, and registers a success script. Bulk ids are reduced to
 * parsed integers before they reach the provider.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using Oblelor.Common;
using Oblelor.Business;
using Oblelor.AccessDataProviders;
using Oblelor.Controls;

public class PhotoList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected DataList dlPhoto;
    protected PageLead plPage;
    protected DropDownList ddlOperate;
    protected NButton btnSend;
    protected HtmlForm form1;

    /// <summary>
    /// Read fresh from the query string on each access, so every bind uses the class the current
    /// URL names.
    /// </summary>
    private int ClassID
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            int webClassID = RequestHelper.GetIntQueryString("ClassID");
            return webClassID;
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();
        this.ClientScript.RegisterClientScriptBlock(this.GetType(), "Load", Public.GetDivSuccessHTML());
        this.ClientScript.RegisterClientScriptBlock(this.GetType(), "ShowProgress", Public.GetDivProgressHTML(false));
        if (!this.IsPostBack) {
            this.DataListBind();
            this.OperateListBind();
        } 
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OperateListBind()
    {
        ListItemCollection operateMethods = new ListItemCollection();
        operateMethods.Add(new ListItem("Operation1", "Operation1"));
        operateMethods.Add(new ListItem("Delete", "Delete"));
        ddlOperate.DataSource = operateMethods;
        ddlOperate.DataTextField = "Value";
        ddlOperate.DataValueField = "Text";
        ddlOperate.DataBind();
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void DataListBind()
    {
        int pageSize = 15, recordCount = 0;
        // recordCount is passed by ref and filled by the provider with the total number of
        // matches, which the pager needs alongside the 15 rows returned.
        List<PhotoInfo> infos = DatabaseProvider.GetInstance().GetPhotoInfosByPage(this.ClassID, pageSize, ref recordCount, string.Empty);
        dlPhoto.DataSource = infos;
        dlPhoto.DataBind();
        plPage.RecordCount = recordCount;
        plPage.PageSize = pageSize;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void btnSend_Click(object sender, EventArgs e)
    {
        string operate = ddlOperate.SelectedValue;
        string ids = this.Request.Form["PhotoIDs"];
        // Bulk deletion runs only when the posted PhotoIDs field exists and Delete is chosen; the
        // list is rebound in every case.
        if (null != ids && operate == "Delete") {
            string safeIds = GetSafeIdString(ids);
            // If no ids parse, the string is empty and no delete call is made.
            if (safeIds.Length > 0)
                DatabaseProvider.GetInstance().DelPhotoInfoByIds(safeIds);
        } 
        this.DataListBind();
        this.ClientScript.RegisterClientScriptBlock(this.GetType(), "Script6", Public.GetDivSuccessScript(false), true);
    }

    /// <summary>
    /// Splits on commas, trims each part and keeps only parts that parse as int, so " 3, x,5"
    /// yields "3,5" and "" yields "".
    /// </summary>
    private static string GetSafeIdString(string ids)
    {
        List<string> safeIds = new List<string>();
        foreach (string id in ids.Split(','))
        {
            int value;
            if (int.TryParse(id.Trim(), out value))
                safeIds.Add(value.ToString());
        }
        return string.Join(",", safeIds);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void dlPhoto_DeleteCommand(object source, DataListCommandEventArgs e)
    {
        HiddenField hdfID = (HiddenField)e.Item.FindControl("hdfPhotoID");
        // Expects the hidden field in the row template to hold an integer photo id; int.Parse
        // throws otherwise.
        DatabaseProvider.GetInstance().DelPhotoInfoByID(int.Parse(hdfID.Value));
        this.DataListBind();
        this.ClientScript.RegisterClientScriptBlock(this.GetType(), "Script5", Public.GetDivSuccessScript(false), true);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void dlPhoto_ItemCreated(object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem) {
            // DataItem is set only while DataBind runs; when rows are rebuilt from view state on
            // postback it is null, so the row text is left as restored.
            PhotoInfo info = e.Item.DataItem as PhotoInfo;
            if (null != info) {
                Literal litRow = e.Item.FindControl("litRow") as Literal;
                litRow.Text = string.Format("TemplateRow", Apps.GetPhotoImgPath(info.RealName), info.PhotoID, info.PhotoName);
            } 
        } 
    }
}
