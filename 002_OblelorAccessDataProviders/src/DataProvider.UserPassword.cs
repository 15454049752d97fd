/*
 * Changes a user's password or security question through the membership record: each method loads
 * it with GetMembershipInfoByUserName, checks a condition, changes fields in memory and saves with
 * UpdateMembershipInfo. Passwords are stored as Public.MD5 hashes, while the question answer is
 * compared and stored as given. The UserGroup region inserts, updates and deletes group rows.
 * Deleting a group first deletes each of its users through GetUserInfoByGroupID and
 * DelUserInfoByID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Runtime.CompilerServices;
using Oblelor.Common;
using Oblelor.Common.Config;
using System.Web;

namespace Oblelor.AccessDataProviders
{
    /// <summary>
    /// Microsoft Office Access数据提供程序类
    /// </summary>
    public partial class DataProvider
    {
        /// <summary>
        /// 修改密码。
        /// </summary>
        /// <param name="newPassword">新密码。</param>
        public bool ModifyPassword(string userName, string newPassword)
        {
            // Sets the new password without checking the old one; returns false only when the user
            // has no membership record.
            bool success = false;
            MembershipInfo info = GetMembershipInfoByUserName(userName);
            if (info != null)
            {
                string encryptedNewPassword = Public.MD5(newPassword);
                info.Password = encryptedNewPassword;
                this.UpdateMembershipInfo(info);
                success = true;
            }
            return success;
        }

        /// <summary>
        /// 设特通过正确的密码答案重设密码
        /// </summary>
        public bool ResetPasswordByAnswer(string userName, string answer, string newPassword)
        {
            bool success = false;
            MembershipInfo info = GetMembershipInfoByUserName(userName);
            // The answer is compared as plain text with ==, so case and spaces must match exactly;
            // a missing membership record counts as a wrong answer, and info is used only when
            // this is true.
            bool isCorrectAnswer = (info != null && info.PasswordAnswer == answer);
            string encryptedNewPassword = string.Empty;

            if (isCorrectAnswer)
            {
                encryptedNewPassword = Public.MD5(newPassword);
                info.Password = encryptedNewPassword;
                this.UpdateMembershipInfo(info);
                success = true;
            }

            return success;
        }
        public string ResetPasswordByAnswer(string userName, string answer)
        {
            string newPwd = string.Empty;
            MembershipInfo info = GetMembershipInfoByUserName(userName);
            bool isCorrectAnswer = (info != null && info.PasswordAnswer == answer);
            string encryptedNewPassword = string.Empty;
            if (isCorrectAnswer)
            {
                // The new password is the first 8 characters of a GUID in N format (32 hex digits,
                // no hyphens), e.g. 3f2a9c1b; only its MD5 hash is stored, and the plain value is
                // returned to the caller.
                newPwd = Guid.NewGuid().ToString("N").Substring(0, 8);
                encryptedNewPassword = Public.MD5(newPwd);
                info.Password = encryptedNewPassword;
                this.UpdateMembershipInfo(info);
                
            }
            // An empty string means the user was not found or the answer did not match.
            return newPwd;
        }

        public bool ResetPasswordQuestionAndAnswer(string userName,string password,string newPasswordQuestion,string newPasswordAnswer)
        {
            bool success = false;
            MembershipInfo info = GetMembershipInfoByUserName(userName);
            string encryptedPwd = Public.MD5(password);
            // The current password must match before question and answer change; the new answer is
            // stored unhashed, as the answer checks compare it.
            bool isCorrect = info != null && info.Password==encryptedPwd;
            if (isCorrect)
            {
                info.PasswordQuestion = newPasswordQuestion;
                info.PasswordAnswer = newPasswordAnswer;

                this.UpdateMembershipInfo(info);

                success = true;
            }
            return success;
        }


        #region UserGroup
        /// <summary>
        /// The argument must be a UserGroupInfo, or the cast throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int GetUserGroupPoint(object info) { return ((UserGroupInfo)info).GroupPoint; }

        public void AddUserGroupInfo(UserGroupInfo info)
        {
            // Keep the parameter array in the same order as the placeholders in the SQL; OleDb
            // pairs values with placeholders by position, not by the names passed below.
            string strSql = "Insert Into [UserGroup](GroupName,GroupPoint,[Type],Description) Values(@GroupName,@GroupPoint,@Type,@Description)";
            DbParameter[] parameters = new DbParameter[4];
            parameters[0] = DbHelper.MakeInParam("GroupName", (DbType)OleDbType.VarWChar, info.GroupName);
            parameters[1] = DbHelper.MakeInParam("GroupPoint", DbType.Boolean, GetUserGroupPoint(info));
            // The GroupType enum is stored as its integer value in [Type], the same number
            // GetUserInfosByPage compares against g.[Type].
            parameters[2] = DbHelper.MakeInParam("IsAdmin", DbType.Boolean, (int)info.GroupType);
            parameters[3] = DbHelper.MakeInParam("Description", (DbType)OleDbType.VarWChar, info.Description);
            DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parameters);
        }



        public void UpdateUserGroupInfo(UserGroupInfo info)
        {
            string strSql = "Update [UserGroup] Set GroupName=@GroupName,GroupPoint= @GroupPoint,[Type]= @Type,Description= @Description Where GroupID= @GroupID";
            DbParameter[] parameters = new DbParameter[5];
            parameters[0] = DbHelper.MakeInParam("GroupName", (DbType)OleDbType.VarWChar, info.GroupName);
            parameters[1] = DbHelper.MakeInParam("GroupPoint", DbType.Boolean, GetUserGroupPoint(info));
            parameters[2] = DbHelper.MakeInParam("IsAdmin", DbType.Boolean, (int)info.GroupType);
            parameters[3] = DbHelper.MakeInParam("Description", (DbType)OleDbType.VarWChar, info.Description);
            // GroupID comes last to line up with the Where placeholder after the four Set values.
            parameters[4] = DbHelper.MakeInParam("GroupID", DbType.Boolean, info.GroupID);
            DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parameters);

        }

        public void DelUserGroupInfoByID(int groupID)
        {
            // Each user of the group is deleted first, together with its membership row, before
            // the group row itself.
            List<UserInfo> infos = GetUserInfoByGroupID(groupID);
            foreach (UserInfo info in infos)
            {
                DelUserInfoByID(info.UserID);
            }
            // The table name takes the prefix from SiteDataConfigs.GetTablePrefix; groupID is an
            // int, so the formatted SQL holds only digits, e.g. 7 gives Where GroupID=7.
            string strSql = string.Format(string.Concat("Delete From [", SiteDataConfigs.GetTablePrefix, "UserGroup] Where GroupID={0}"), groupID);
            DbHelper.ExecuteNonQuery(CommandType.Text, strSql);
        }

        public void DelUserGroupInfoByIds(string ids)
        {

            // Each piece goes through ParseInt, so an empty piece (as in "3,,5" or a trailing
            // comma) or non-numeric text throws FormatException after the groups before it are
            // already deleted; null ids throws on Split.
            string[] idList = ids.Split(',');
            foreach (string strId in idList)
            {
                DelUserGroupInfoByID(ParseInt(strId));
            }
        }
        #endregion

    }

}
