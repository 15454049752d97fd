/*
 * Reads member group rows from the UserGroup table, whose name is built from the configured table
 * prefix, and turns each row into a UserGroupInfo through SetDataReader.SetUserGroupInfo. One
 * lookup matches by group ID and one by group type, each returning a single group. A third returns
 * every group as a list. Each query opens its own reader and disposes it before returning.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Data.Common;
using Oblelor.Common;
using Oblelor.Common.Config;

namespace Oblelor.AccessDataProviders
{
    public partial class DataProvider
    {
        #region DataProvider构造函数

        public DataProvider() { }
        #endregion

        #region 会员组信息

        public UserGroupInfo GetUserGroupInfoByID(int groupID)
        {
            // The table name is rebuilt on every call, so a prefix of "x_" gives "SELECT
            // x_UserGroup.* FROM x_UserGroup WHERE (...)".
            string cmdText = "SELECT " + SiteDataConfigs.GetTablePrefix + "UserGroup.* FROM ";
            cmdText += SiteDataConfigs.GetTablePrefix + "UserGroup WHERE (" + SiteDataConfigs.GetTablePrefix + "UserGroup.GroupID=?)";
            // The query uses a positional "?" placeholder, so the one parameter binds by its place
            // in this array.
            DbParameter[] parms = new DbParameter[] { 
                DbHelper.MakeInParam("GroupID", DbType.Boolean, groupID) 
            };
            UserGroupInfo groupInfo = null;
            using (DbDataReader dataReader = DbHelper.ExecuteReader(CommandType.Text, cmdText, parms))
            {
                // Only the first matching row is mapped; when no group has this ID the method
                // returns null.
                if (dataReader.Read())
                {
                    groupInfo = SetDataReader.SetUserGroupInfo(dataReader);
                }
            }
            return groupInfo;
        }

        /// <summary>
        /// 获取默认会员信息
        /// </summary>
        public UserGroupInfo GetUserGroupInfoDefault(GroupType gType)
        {
            string cmdText = "SELECT " + SiteDataConfigs.GetTablePrefix + "UserGroup.* FROM ";
            cmdText += SiteDataConfigs.GetTablePrefix + "UserGroup WHERE (" + SiteDataConfigs.GetTablePrefix + "UserGroup.Type=?)";
            DbParameter[] parms = new DbParameter[] { 
                DbHelper.MakeInParam("Type", DbType.Boolean, (int)gType) 
            };
            UserGroupInfo groupInfo = null;
            using (DbDataReader dataReader = DbHelper.ExecuteReader(CommandType.Text, cmdText, parms))
            {
                // When no group has this type, null is returned, so callers must check before use.
                if (dataReader.Read())
                {
                    groupInfo = SetDataReader.SetUserGroupInfo(dataReader);
                }
            }
            return groupInfo;
        }

        /// <summary>
        ///  获取所有个性会员信息
        /// </summary>
        public List<UserGroupInfo> GetUserGroupInfoByAll()
        {
            List<UserGroupInfo> list = new List<UserGroupInfo>();
            string[] sqlParts = new string[] { "SELECT ", SiteDataConfigs.GetTablePrefix, "UserGroup.* FROM ", SiteDataConfigs.GetTablePrefix, "UserGroup" };
            string cmdText = string.Concat(sqlParts);
            // No filter or parameters, so every row is read; a table with no rows yields an empty
            // list, not null.
            using (DbDataReader dataReader = DbHelper.ExecuteReader(CommandType.Text, cmdText, new DbParameter[0]))
            {
                while (dataReader.Read())
                {
                    list.Add(SetDataReader.SetUserGroupInfo(dataReader));
                }
            }
            return list;
        }

        #endregion
    }
}
