using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using Oblelor.Common;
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
            bool success = false;
            MembershipInfo info = GetMembershipInfoByUserName(userName);
            if (info != null)
            {
                string encryptedNewPassword = APPConfigure.EncodePassword(newPassword);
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
            bool isCorrectAnswer = (info != null && info.PasswordAnswer == answer);
            string encryptedNewPassword = string.Empty;

            if (isCorrectAnswer)
            {
                encryptedNewPassword = APPConfigure.EncodePassword(newPassword);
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
                newPwd = APPConfigure.GetRadomPassword(8);
                encryptedNewPassword = APPConfigure.EncodePassword(newPwd);
                info.Password = encryptedNewPassword;
                this.UpdateMembershipInfo(info);
                
            }
            return newPwd;
        }

        public bool ResetPasswordQuestionAndAnswer(string userName,string password,string newPasswordQuestion,string newPasswordAnswer)
        {
            bool success = false;
            MembershipInfo info = GetMembershipInfoByUserName(userName);
            string encryptedPwd = APPConfigure.EncodePassword(password);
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
        public void AddUserGroupInfo(UserGroupInfo info)
        {
            string strSql = "Insert Into [AccessGroup](GroupName,Description,AddedTime,IsAdmin) Values(@GroupName,@Description,@AddedTime,@IsAdmin)";
            DbParameter[] parameters = new DbParameter[4];
            parameters[0] = DbHelper.MakeInParam("GroupName", (DbType)OleDbType.VarWChar, info.GroupName);
            parameters[1] = DbHelper.MakeInParam("GroupPoint", DbType.Boolean, GetUserGroupPoint(info));
            parameters[2] = DbHelper.MakeInParam("IsAdmin", DbType.Boolean, (int)info.IsSystem);
            parameters[3] = DbHelper.MakeInParam("Description", (DbType)OleDbType.VarWChar, info.Description);
            DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parameters);
        }



        public void UpdateUserGroupInfo(UserGroupInfo info)
        {
            string strSql = "Update [AccessGroup] Set GroupName=@GroupName,Description= @Description,UpdatedTime= @UpdatedTime,IsAdmin= @IsAdmin Where GroupID= @GroupID";
            DbParameter[] parameters = new DbParameter[5];
            parameters[0] = DbHelper.MakeInParam("GroupName", (DbType)OleDbType.VarWChar, info.GroupName);
            parameters[1] = DbHelper.MakeInParam("GroupPoint", DbType.Boolean, GetUserGroupPoint(info));
            parameters[2] = DbHelper.MakeInParam("IsAdmin", DbType.Boolean, (int)info.IsSystem);
            parameters[3] = DbHelper.MakeInParam("Description", (DbType)OleDbType.VarWChar, info.Description);
            parameters[4] = DbHelper.MakeInParam("GroupID", DbType.Boolean, info.GroupID);
            DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parameters);

        }

        public void DelUserGroupInfoByID(int groupID)
        {
            List<UserInfo> infos = GetUserInfoByGroupID(groupID);
            foreach (UserInfo info in infos)
            {
                DelUserInfoByID(info.PassportID);
            }
            string strSql = string.Format(string.Concat("Delete From [AccessGroup] Where GroupID={0};Delete From [", GetTablePrefix(), "MembersGroup] Where GroupID={0}"), groupID);
            DbHelper.ExecuteNonQuery(CommandType.Text, strSql);
        }

        public void DelUserGroupInfoByIds(string ids)
        {

            string[] arrGuid = ids.Split(',');
            foreach (string strId in arrGuid)
            {
                DelUserGroupInfoByID(APPConfigure.StringToInt(strId));
            }
        }
        #endregion

    }

}
