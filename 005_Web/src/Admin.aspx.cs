/*
 * Admin page that adds or edits one user group, chosen by the integer "id" query-string value.
 * Page_Load checks the admin login, registers the success and progress markup, and on first load
 * sets the title to Add or Edit; in edit mode ShowForm fills the controls from the stored group.
 * btnSend_Click inserts a new group when the id is zero or less, otherwise loads and updates the
 * existing one, then registers scripts that show success and return to the previous page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Web.SessionState;

using Oblelor.AccessDataProviders;
using Oblelor.Common;
using Oblelor.Business;

public class UserGroupEdit : System.Web.UI.Page, IRequiresSessionState
{
    protected System.Web.UI.WebControls.Literal ltTitleState;
    protected Oblelor.Controls.NTextBox tbGroupName;
    protected System.Web.UI.WebControls.DropDownList ddlGroupType;
    protected System.Web.UI.WebControls.TextBox tbDescription;
    protected Oblelor.Controls.NButton btnSend;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
   
    /// <summary>
    /// Read from the query string on each access, so the page load and the save click decide add or
    /// edit the same way.
    /// </summary>
    private int GroupID
    {
        get
        {
            int id = RequestHelper.GetIntQueryString("id");
            return id;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();

        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "SuccessDiv", Public.GetDivSuccessHTML());
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "ProgressDiv", Public.GetDivProgressHTML(false));

        if (!IsPostBack)
        {
            bool isAdd = GroupID <= 0;

            if (isAdd)
            {
                ltTitleState.Text = "Add";
            }
            else
            {
                ltTitleState.Text = "Edit";

                this.ShowForm();
            }
        }
    }

    private void ShowForm()
    {
        UserGroupInfo group = DatabaseProvider.GetInstance().GetUserGroupInfoByID(this.GroupID);
        tbGroupName.Text = group.GroupName;
        // Maps the stored type to a dropdown position assuming the list order follows the enum
        // values from 1; for example, type value 2 selects index 1.
        ddlGroupType.SelectedIndex = (int)group.GroupType-1;
        tbDescription.Text = group.Description;
    }

    protected void btnSend_Click(object sender, EventArgs e)
    {
        UserGroupInfo group;
        String message;
        if (GroupID <= 0)
        {
            group = new UserGroupInfo();
            // Uses the selected item's value, not its index, so saving depends on the item values
            // matching the enum numbers.
            group.GroupType = (GroupType)int.Parse(ddlGroupType.SelectedValue);
            group.Description = tbDescription.Text;
            group.GroupPoint = 0;
            group.GroupName = tbGroupName.Text;
            
            DatabaseProvider.GetInstance().AddUserGroupInfo(group);
        }
        else
        {
           // Reloads the stored group and overwrites only type, description and name, so
           // GroupPoint keeps its stored value.
           group = DatabaseProvider.GetInstance().GetUserGroupInfoByID(this.GroupID);
           group.GroupType = (GroupType)int.Parse(ddlGroupType.SelectedValue);
           group.Description = tbDescription.Text;
           group.GroupName = tbGroupName.Text;
           
           DatabaseProvider.GetInstance().UpdateUserGroupInfo(group);
        }
        message = "Save Success";

        System.Web.UI.ClientScriptManager cs = Page.ClientScript;
        cs.RegisterClientScriptBlock(this.GetType(), "Success", Public.GetDivSuccessScript(false), true);
        string script = Public.GoToPrevPageScript(message, false);
        cs.RegisterClientScriptBlock(this.GetType(), "GoToPrev", script, true);
    }
}
