using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;

using Oblelor.Common;
using Oblelor.Common.Config;

namespace Oblelor.AccessDataProviders
{
    public partial class DataProvider
    {
        public UserInfo GetUserInfoByUserName(string userName)
        {
            string strCmd;
            DbParameter[] dbParams;
            DbDataReader dataReader;
            UserInfo userInfo;
            strCmd = "select * from Oblelor_Users where UserName = @UserName";
            dbParams = new DbParameter[1];
            dbParams[0] = DbHelper.MakeInParam("@UserName", (DbType)OleDbType.VarWChar, userName);
            dataReader = DbHelper.ExecuteReader(CommandType.Text, strCmd, dbParams);
            try
            {
                if (dataReader.Read())
                {
                    userInfo = SetDataReader.SetUserInfo(dataReader);
                }
                else
                {
                    userInfo = null;
                }
            }
            finally
            {
                if (dataReader != null) dataReader.Dispose();
            }
            return userInfo;
        }

        public UserInfo GetUserInfoByUserID(int userID)
        {
            string strCmd;
            DbParameter[] dbParams;
            DbDataReader dataReader;
            UserInfo userInfo;

            strCmd = "select * from Oblelor_Users where UserID = @UserID";
            dbParams = new DbParameter[1];
            dbParams[0] = DbHelper.MakeInParam("@UserID", DbType.Boolean, userID);
            dataReader = DbHelper.ExecuteReader(CommandType.Text, strCmd, dbParams);
            try
            {
                if (dataReader.Read())
                {
                    userInfo = SetDataReader.SetUserInfo(dataReader);
                }
                else
                {
                    userInfo = null;
                }
            }
            finally
            {
                if (dataReader != null) dataReader.Dispose();
            }
            return userInfo;
        }

        public List<UserInfo> GetUserInfoByGroupID(int groupID)
        {
            string strCmd;
            DbParameter[] dbParams;
            DbDataReader dataReader;
            List<UserInfo> userInfos;

            userInfos = new List<UserInfo>();
            strCmd = "select * from Oblelor_Users where UserID in (select UserID from Oblelor_UserGroups where GroupID = @GroupID)";
            dbParams = new DbParameter[1];
            dbParams[0] = DbHelper.MakeInParam("@GroupID", DbType.Boolean, groupID);
            dataReader = DbHelper.ExecuteReader(CommandType.Text, strCmd, dbParams);
            try
            {
                while (dataReader.Read())
                {
                    userInfos.Add(SetDataReader.SetUserInfo(dataReader));
                }
            }
            finally
            {
                if (dataReader != null) dataReader.Dispose();
            }
            return userInfos;
        }

        public List<UserInfo> GetUserInfosByPage(string userKeyword, int CurrentPage, int PageSize,
            ref int Count, GroupType groupType)
        {
            PagerClass pager;
            DbDataReader dataReader;

            List<UserInfo> userInfos = new List<UserInfo>();
            pager = new PagerClass();
            pager.PageSize = PageSize;
            pager.CurrentPage = CurrentPage;
            pager.Condition = "Deleted= 0 And [Password] is Not Null and IsReview = 1";
            if (groupType != GroupType.AllVisitors)
            {
                pager.Condition += string.Format(" And UserID in (Select UserID from Oblelor_UserGroups where GroupID = {0})", (int)groupType);
            }
            pager.Condition += string.Format(" and (UserName Like '%{0}%' Or NickName Like '%{0}%' Or Email Like '%{0}%' Or Signature Like '%{0}%')", Public.SqlInput(userKeyword));
            pager.MainField = "UserID";
            pager.OrderExpression = "RegTime desc";
            pager.TableNames = "[Oblelor_Users]";
            pager.Fields = "UserID,UserName,NickName,PhotoSmall,UserScore,Blocked,Credits,EmailVerified,Birthday,ConsecutiveLoginDays,Email,EnableDisplaySignature,FamilyPhone,Gender,HomePage,IDCard,IsReview,LastVisitTime,LastVisitIP,Manager,MobilePhone,OICQ,Password,PrivacyStatement,PromotionalInformation,Question,QQ,RegTime,ReplyMail,Signature,SourceType,SourceURL,TrueName";

            dataReader = pager.ExecuteReader();
            try
            {
                Count = pager.Count;
                while (dataReader.Read())
                {
                    userInfos.Add(SetDataReader.SetUserInfo(dataReader));
                }
            }
            finally
            {
                if (dataReader != null) dataReader.Dispose();
            }

            return userInfos;
        }

        public bool ModifyPassword(string userName, string oldPassword, string newPassword)
        {
            bool flag;
            MembershipInfo membershipInfo;
            string oldPwd;
            string newPwd;

            flag = true;
            oldPwd = Utils.GetMD5(oldPassword);
            newPwd = Utils.GetMD5(newPassword);
            membershipInfo = GetMembershipInfoByUserName(userName);
            if ((membershipInfo == null) || (!membershipInfo.Password.Equals(oldPwd)))
            {
                flag = false;
            }
            else
            {
                membershipInfo.Password = newPwd;
                UpdateMembershipInfo(membershipInfo);
                return flag;
            }
            return false;
        }
    }
}
