/*
 * Stores and reads user message records in the Spring_UserMsg table, using parameterized commands
 * run through DbHelper and turning result rows into UserMsgInfo through
 * SetDataReader.SetUserMsgInfo. Insert and update bind the same five columns in the same order,
 * with RCodes saved as serialized binary and AddTime as formatted text. Deleting a list of ids
 * calls the single-id delete once for each id. Paging builds a WHERE condition string for
 * PagerClass, which supplies both the rows of one page and the total count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;

using Oblelor.Common;

namespace Oblelor.AccessDataProviders
{
    public partial class DataProvider
    {


        #region UserMsgInfo

        public void AddUserMsgInfo(UserMsgInfo info)
        {
            string strSql;
            DbParameter[] parameters;

            // If the command runs over OleDb, parameters bind by position rather than by name, so
            // the array order must match the placeholder order in this statement.
            strSql = "INSERT INTO [Spring_UserMsg] ([UserName],[GuestType],[Content],[RCodes],[AddTime]) VALUES (@UserName,@GuestType,@Content,@RCodes,@AddTime)";
            parameters = new DbParameter[5];
            parameters[0] = DbHelper.MakeInParam("@UserName", (DbType)OleDbType.VarWChar, info.UserName);
            parameters[1] = DbHelper.MakeInParam("@GuestType", (DbType)OleDbType.Integer, (int)info.GuestType);
            parameters[2] = DbHelper.MakeInParam("@Content", (DbType)OleDbType.VarWChar, info.MsgContent);
            parameters[3] = DbHelper.MakeInParam("@RCodes", (DbType)OleDbType.Binary, SerializeData(info.RCodes));
            // AddTime is sent as 24-hour text to whole seconds, so 2:05:09.750 PM becomes
            // "14:05:09" and the fraction is lost.
            parameters[4] = DbHelper.MakeInParam("@AddTime", (DbType)OleDbType.DBTimeStamp, info.AddTime.ToString("yyyy-MM-dd HH:mm:ss"));

            DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parameters);
        }

        public void UpdateUserMsgInfo(UserMsgInfo info)
        {
            string strSql;
            DbParameter[] parameters;

            strSql = "UPDATE [Spring_UserMsg] SET [UserName]=@UserName,[GuestType]=@GuestType,[Content]=@Content,[RCodes]=@RCodes,[AddTime]=@AddTime WHERE [Id]=@Id";
            parameters = new DbParameter[6];
            parameters[0] = DbHelper.MakeInParam("@UserName", (DbType)OleDbType.VarWChar, info.UserName);
            parameters[1] = DbHelper.MakeInParam("@GuestType", (DbType)OleDbType.Integer, (int)info.GuestType);
            parameters[2] = DbHelper.MakeInParam("@Content", (DbType)OleDbType.VarWChar, info.MsgContent);
            parameters[3] = DbHelper.MakeInParam("@RCodes", (DbType)OleDbType.Binary, SerializeData(info.RCodes));
            parameters[4] = DbHelper.MakeInParam("@AddTime", (DbType)OleDbType.DBTimeStamp, info.AddTime.ToString("yyyy-MM-dd HH:mm:ss"));
            // Id is added last because its placeholder comes last in the statement, after the SET
            // list.
            parameters[5] = DbHelper.MakeInParam("@Id", (DbType)OleDbType.Integer, info.MsgID);

            DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parameters);
        }

        public void DelUserMsgInfoByID(int msgID)
        {
            string strSql;
            DbParameter[] parameters;

            strSql = "DELETE FROM [Spring_UserMsg] WHERE [Id]=@Id";
            parameters = new DbParameter[1];
            parameters[0] = DbHelper.MakeInParam("@Id", (DbType)OleDbType.Integer, msgID);

            DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parameters);
        }

        public void DelUserMsgInfoByIds(string ids)
        {
            string[] idList;
            string idText;
            // Each entry runs as its own delete, so "3,5,x" removes 3 and 5 and then Int32.Parse
            // throws on "x"; a trailing comma throws the same way, while spaces such as "3, 5"
            // parse.
            idList = ids.Split(',');
            for (int i = 0; i < idList.Length; i++)
            {
                idText = idList[i];
                this.DelUserMsgInfoByID(Int32.Parse(idText));
            }
        }

        public UserMsgInfo GetUserMsgInfoByID(int msgID)
        {
            string strSql;
            DbParameter[] parameters;
            // Stays null when no row has this Id.
            UserMsgInfo info = null;

            strSql = "SELECT [Id],[UserName],[GuestType],[Content],[RCodes],[AddTime] FROM [Spring_UserMsg] WHERE [Id]=@Id";
            parameters = new DbParameter[1];
            parameters[0] = DbHelper.MakeInParam("@Id", (DbType)OleDbType.Integer, msgID);
            using(DbDataReader myReader = DbHelper.ExecuteReader(CommandType.Text, strSql, parameters))
            {
                if (myReader.Read())
                {
                    info = SetDataReader.SetUserMsgInfo(myReader);
                }
            }
            return info;
        }

        public List<UserMsgInfo> GetUserMsgInfosByPage(int CurrentPage, int PageSize, ref int Count, string userName, GuestType gType)
        {
            PagerClass m_Page = new PagerClass();
            List<UserMsgInfo> list = new List<UserMsgInfo>();

            m_Page.CurrentPage = CurrentPage;
            // The always-true " 1=1 " base lets each filter below be appended with a leading " and
            // ".
            m_Page.Condition = " 1=1 ";
            if (gType != GuestType.All)
            {
                m_Page.Condition += string.Format(" and GuestType={0} ", (int)gType);
            }
            // A null name also passes this test; the ?? below then gives "like '%%'", which
            // matches every non-null name.
            if (userName != string.Empty)
            {
                // Single quotes are doubled so the name stays inside the SQL literal, for example
                // a'b becomes a''b.
                m_Page.Condition += string.Format(" and UserName like '%{0}%'", (userName ?? string.Empty).Replace("'", "''"));
            }
            m_Page.Fields = "[Id],[UserName],[GuestType],[Content],[RCodes],[AddTime]";
            m_Page.MainField = "Id";
            // Newest records come first, because Id is ordered descending.
            m_Page.OrderExpression = "Id Desc";
            m_Page.PageSize = PageSize;
            m_Page.TableNames = "Spring_UserMsg";

            using (DbDataReader myReader = m_Page.ExecuteReader())
            {
                // The total is read from the pager after its query has run and goes back to the
                // caller through ref.
                Count = m_Page.Count;

                while (myReader.Read())
                {
                    list.Add(SetDataReader.SetUserMsgInfo(myReader));
                }
            }
            return list;
        }
        #endregion
    }
}
