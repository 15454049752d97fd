/*
 * Reads user records by joining Oblelor_Users with Web_UserMembership and UserGroup, so each row
 * carries the account, its email, its password question and answer, and its group name and type.
 * Each query gets a reader from DbHelper.ExecuteReader, maps rows with SetDataReader.SetUserInfo
 * and disposes the reader in a finally block. Disposing the reader also closes the connection,
 * because that DbHelper overload hands the connection to the reader. The single-user lookups
 * return null when no row matches, and the list lookups return an empty list. ModifyPassword
 * compares MD5 hashes from GetMembershipInfoByUserName before saving through UpdateMembershipInfo.
 */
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
            // Left joins keep users who have no membership row or no group; for them Email,
            // question, answer, GroupName and Type come back null. Access needs the first join in
            // parentheses when a FROM clause holds more than one join.
            strCmd = "select u.*, m.Email, m.PasswordQuestion, m.PasswordAnswer, g.GroupName, g.[Type] from (Oblelor_Users u left join Web_UserMembership m on m.UserID = u.UserID) left join UserGroup g on g.GroupID = u.UserGroupID where u.UserName = @UserName";
            dbParams = new DbParameter[1];
            dbParams[0] = DbHelper.MakeInParam("@UserName", (DbType)OleDbType.VarWChar, userName);
            // The reader owns its connection, so the finally block below must dispose it even when
            // SetUserInfo throws, or the connection stays open.
            dataReader = DbHelper.ExecuteReader(CommandType.Text, strCmd, dbParams);
            try
            {
                // Only the first row is mapped; any further rows with the same UserName are
                // ignored.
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

            // Same projection as the lookup by name, filtered on the numeric UserID instead.
            strCmd = "select u.*, m.Email, m.PasswordQuestion, m.PasswordAnswer, g.GroupName, g.[Type] from (Oblelor_Users u left join Web_UserMembership m on m.UserID = u.UserID) left join UserGroup g on g.GroupID = u.UserGroupID where u.UserID = @UserID";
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
            // Matches every user whose UserGroupID equals groupID, using a UserID subquery over
            // Oblelor_Users.
            strCmd = "select u.*, m.Email, m.PasswordQuestion, m.PasswordAnswer, g.GroupName, g.[Type] from (Oblelor_Users u left join Web_UserMembership m on m.UserID = u.UserID) left join UserGroup g on g.GroupID = u.UserGroupID where u.UserID in (select UserID from Oblelor_Users where UserGroupID = @GroupID)";
            dbParams = new DbParameter[1];
            dbParams[0] = DbHelper.MakeInParam("@GroupID", DbType.Boolean, groupID);
            dataReader = DbHelper.ExecuteReader(CommandType.Text, strCmd, dbParams);
            try
            {
                // Each row becomes one UserInfo; a group with no users yields an empty list, never
                // null.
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
            // Condition starts as 1=1 so each later clause can be appended with a leading And
            // whatever filters apply; e.g. group type 1 and keyword ab give "1=1 And g.[Type] = 1
            // and (u.UserName Like '%ab%' Or m.Email Like '%ab%')".
            pager.Condition = "1=1";
            if (groupType != GroupType.All)
            {
                pager.Condition += string.Format(" And g.[Type] = {0}", (int)groupType);
            }
            // The keyword goes into the SQL text after passing through Public.SqlInput rather than
            // as a bound parameter; an empty keyword gives Like '%%', which matches every non-null
            // user name.
            pager.Condition += string.Format(" and (u.UserName Like '%{0}%' Or m.Email Like '%{0}%')", Public.SqlInput(userKeyword));
            pager.MainField = "u.UserID";
            pager.OrderExpression = "u.CreateDate desc";
            pager.TableNames = "(Oblelor_Users u left join Web_UserMembership m on m.UserID = u.UserID) left join UserGroup g on g.GroupID = u.UserGroupID";
            pager.Fields = "u.*, m.Email, m.PasswordQuestion, m.PasswordAnswer, g.GroupName, g.[Type]";

            dataReader = pager.ExecuteReader();
            try
            {
                // Count is read only after the pager has executed its query, and is passed back to
                // the caller through ref.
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
            bool succeeded;
            MembershipInfo membershipInfo;
            string oldPwd;
            string newPwd;

            succeeded = true;
            // Both passwords are hashed first because the membership row stores only the MD5 hash,
            // and the comparison below is an exact string match on hashes.
            oldPwd = Public.MD5(oldPassword);
            newPwd = Public.MD5(newPassword);
            membershipInfo = GetMembershipInfoByUserName(userName);
            // A missing membership row and a wrong old password both give false, and in those
            // cases nothing is written.
            if ((membershipInfo == null) || (!membershipInfo.Password.Equals(oldPwd)))
            {
                succeeded = false;
            }
            else
            {
                membershipInfo.Password = newPwd;
                UpdateMembershipInfo(membershipInfo);
                return succeeded;
            }
            return false;
        }
    }
}
