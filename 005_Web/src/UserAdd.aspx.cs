/*
 * Lets an administrator add a user account. Page_Load first calls the admin-login check and then
 * emits the success and progress markup. On submit, a user name that already exists gets an alert.
 * Otherwise the user is created under the selected group, and scripts are registered to show
 * success and return to the user list for that group.
 */
using System;
using Oblelor.AccessDataProviders;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Oblelor.Common;
using Oblelor.Business;


public partial class UserAdd : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Users.CheckAdminLogin();

        this.ClientScript.RegisterClientScriptBlock(this.GetType(), "JsToolTip", Public.GetDivSuccessHTML(),false);
        this.ClientScript.RegisterClientScriptBlock(this.GetType(), "JSProgress", Public.GetDivProgressHTML(false));
    }
    protected void btnSend_Click(object sender, EventArgs e)
    {
        // A duplicate name alerts and returns before CreateUser, so nothing is written.
        if (DatabaseProvider.GetInstance().GetUserIsExist(tbUserName.Text))
        {
            ResponseHelper.Alert("User already exists! Please try other user name.");
            return;
        }

        string userName = tbUserName.Text;
        string password = tbPassword.Text;
        string email = tbEmail.Text;

        // SelectedValue must parse as an integer, or int.Parse throws.
        Users.CreateUser(userName, email, password, string.Empty, string.Empty, (GroupType)int.Parse(ddlGroupType.SelectedValue));

        // For example, SelectedValue "2" yields "UserList.aspx?GroupType=2".
        string backUrl = string.Format("UserList.aspx?GroupType={0}", ddlGroupType.SelectedValue);

        this.ClientScript.RegisterClientScriptBlock(this.GetType(), "JsToolTipScript", Public.GetDivSuccessScript(false), true);
        this.ClientScript.RegisterClientScriptBlock(this.GetType(), "JsGoBack", Public.GoToPrevPageScript(backUrl, false), true);
    }
}
