/*
 * Loads one user, named by the UserName query string value, into an edit form and saves the
 * changes back. After Users.CheckAdminLogin, Page_Load registers the success and progress markup
 * and fetches the user on every request. On the first request only, it binds the group list and
 * then fills the fields from the user. On submit, btnSend_Click reads the user again, may reset
 * the password, saves the profile and membership records, and registers scripts that show success
 * and go to ReturnUrl.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Oblelor.Common;
using Oblelor.Common.Config;
using Oblelor.Business;
using Oblelor.AccessDataProviders;

namespace Oblelor.Web
{
    /// <summary>
    /// 用户信息编辑
    /// </summary>
    public partial class UserEdit : System.Web.UI.Page
    {
        #region 页面属性

        /// <summary>
        /// Loaded again on every request from the query string name; the click handler loads it
        /// once more before changing it.
        /// </summary>
        UserInfo user;
        SiteBaseConfigInfo config;

        /// <summary>
        /// 用户名
        /// </summary>
        private string UserName
        {
            // Read from the query string on each access, not cached; the code treats an empty
            // value as no user, which skips both loading and saving.
            get { return RequestHelper.GetStringQueryString("UserName"); }
        }

        /// <summary>
        /// 返回地址
        /// </summary>
        private string ReturnUrl
        {
            get { return RequestHelper.GetStringQueryString("ReturnUrl"); }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public UserEdit()
        {
        }

        #endregion

        #region 页面初始化

        /// <summary>
        /// 页面初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            Users.CheckAdminLogin();
            ClientScriptManager cs = Page.ClientScript;
            cs.RegisterClientScriptBlock(this.GetType(), "DivSuccess", Public.GetDivSuccessHTML());
            // The client-side click shows the progress div before the postback; its markup is
            // registered on the next line.
            this.btnSend.Attributes.Add("onclick", "ShowProgress();");
            cs.RegisterClientScriptBlock(this.GetType(), "DivProgress", Public.GetDivProgressHTML(false));
            config = SiteBaseConfigs.GetBaseConfig();
            user = DatabaseProvider.GetInstance().GetUserInfoByUserName(UserName);
            // Runs only on the first request; on postback the controls keep the posted values, so
            // loading again would overwrite the admin's edits.
            if (!IsPostBack)
            {
                // Must come before LoadUserInfo, which selects a group item by value and needs the
                // items already bound.
                LoadControl();
                if (UserName != string.Empty)
                    LoadUserInfo();
            }
        }
        #endregion

        #region 加载控件/加载信息
        /// <summary>
        /// 加载控件
        /// </summary>
        private void LoadControl()
        {
            List<UserGroupInfo> collection = DatabaseProvider.GetInstance().GetUserGroupInfoByAll();
            this.ddlUserGroup.DataSource = collection;
            this.ddlUserGroup.DataTextField = "GroupName";
            this.ddlUserGroup.DataValueField = "GroupID";
            this.ddlUserGroup.DataBind();
        }

        /// <summary>
        /// 加载用户信息
        /// </summary>
        private void LoadUserInfo()
        {
            this.ltUserName.Text = user.UserName;
            this.tbEmail.Text = user.Email;
            this.tbQuestion.Text = user.PasswordQuestion;
            this.tbAnswer.Text = user.PasswordAnswer;
            this.tbCompanyName.Text = user.CompanyName;
            this.tbSiteUrl.Text = user.SiteUrl;
            this.tbQQ.Text = user.QQ;
            this.tbMsn.Text = user.Msn;
            // Index 0 stands for Male and 1 for any other value; btnSend_Click maps it back the
            // same way.
            this.rblGender.SelectedIndex = user.Gender == GenderType.Male ? 0 : 1;
            // Index 0 means locked and index 1 means unlocked, matching the mapping in
            // btnSend_Click.
            this.rblIsLock.SelectedIndex = user.IsLock ? 0 : 1;
            this.ltLoginDate.Text = user.LoginDate.ToString("yyyy-MM-dd HH:mm:ss");
            this.ltCreateDate.Text = user.CreateDate.ToString("yyyy-MM-dd HH:mm:ss");
            this.ltLogIP.Text = user.LogIP;
            this.tbDescription.Text = user.Description;
            // Matches by the text of GroupID, so GroupID 3 selects the item whose value is "3".
            this.ddlUserGroup.Items.FindByValue(user.GroupID.ToString()).Selected = true;
        }

        #endregion

        #region 编辑
        /// <summary>
        /// Click：编辑用户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSend_Click(object sender, EventArgs e)
        {
            // With no user named there is nothing to update, so the click does nothing.
            if (UserName == string.Empty)
                return;

            // Loaded again here so the edits apply to the record as it is now stored.
            user = DatabaseProvider.GetInstance().GetUserInfoByUserName(UserName);
            if (!string.IsNullOrEmpty(this.tbPassword.Text))
            {
                // A blank password box keeps the current password. The stored answer is passed
                // here, before the answer is replaced from the form below.
                DatabaseProvider.GetInstance().ResetPasswordByAnswer(UserName, user.PasswordAnswer, this.tbPassword.Text.Trim());
            }
            user.CompanyName = this.tbCompanyName.Text;
            user.SiteUrl = this.tbSiteUrl.Text;
            user.QQ = this.tbQQ.Text;
            user.Msn = this.tbMsn.Text;
            user.PasswordAnswer = this.tbAnswer.Text;
            user.PasswordQuestion = this.tbQuestion.Text;
            // The values were bound from GroupID in LoadControl, so the selected value parses as a
            // number.
            user.GroupID = int.Parse(this.ddlUserGroup.SelectedValue);
            user.Gender = Convert.ToInt32(this.rblGender.SelectedIndex) == 0 ? GenderType.Male : GenderType.Female;
            user.IsLock = Convert.ToInt32(this.rblIsLock.SelectedIndex) == 0 ? true : false;
            user.Description = this.tbDescription.Text;
            DatabaseProvider.GetInstance().UpdateUserInfo(user);

            // Email, question and answer are also written to the membership record, so both
            // records carry the same question and answer.
            MembershipInfo member = DatabaseProvider.GetInstance().GetMembershipInfoByUserName(UserName);
            member.Email = this.tbEmail.Text;
            member.PasswordQuestion = this.tbQuestion.Text;
            member.PasswordAnswer = this.tbAnswer.Text;
            DatabaseProvider.GetInstance().UpdateMembershipInfo(member);

            ClientScriptManager scripts = Page.ClientScript;
            // Passing true makes ASP.NET add the script tags; the success message is shown, then
            // the GoBack script goes to ReturnUrl.
            scripts.RegisterClientScriptBlock(this.GetType(), "DivSuccessScript", Public.GetDivSuccessScript(false), true);
            scripts.RegisterClientScriptBlock(this.GetType(), "GoBack", Public.GoToPrevPageScript(ReturnUrl, false), true);
        }


        #endregion
    }
}
