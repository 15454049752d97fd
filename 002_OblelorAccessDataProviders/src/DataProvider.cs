/*
 * Stores order records in an OrderInfo table through DbHelper, building parameterized SQL text
 * with OleDb-typed parameters. Insert and update share one column list and one way of building
 * parameters: JCodes is turned into binary by SerializeData, and AddTime is passed as formatted
 * text. The bulk state change and the bulk delete both take a comma-separated id string. The state
 * update reduces that string to integers for a single IN statement, while the bulk delete parses
 * each id and issues one DELETE per id through DelOrderInfoByID.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using Oblelor.Common;


namespace Oblelor.AccessDataProviders
{
    /// <summary>
    /// 数据提供引擎
    /// </summary>
    public partial class DataProvider
    {
        /// <summary>
        /// 增加 记录
        /// </summary>
        public void AddOrderInfo(OrderInfo info)
        {
            string sql;
            #region sql
            // OrderID is not in the column list, so its value comes from the table rather than
            // from info.
            sql = "INSERT INTO [OrderInfo] ([UserName] ";
            sql += ",[Address] ";
            sql += ",[PostCode] ";
            sql += ",[Phone] ";
            sql += ",[Telephone] ";
            sql += ",[SendType] ";
            sql += ",[SendFee] ";
            sql += ",[TotalPrice] ";
            sql += ",[PayType] ";
            sql += ",[OrderStateTypeID] ";
            sql += ",[JCodes] ";
            sql += ",[Description] ";
            sql += ",[AddTime] ";
            sql += ") VALUES ";
            sql += "(@UserName ";
            sql += ",@Address ";
            sql += ",@PostCode ";
            sql += ",@Phone ";
            sql += ",@Telephone ";
            sql += ",@SendType ";
            sql += ",@SendFee ";
            sql += ",@TotalPrice ";
            sql += ",@PayType ";
            sql += ",@OrderStateTypeID ";
            sql += ",@JCodes ";
            sql += ",@Description ";
            sql += ",@AddTime ";
            sql += ")";
            #endregion

            // Parameters are listed in the same order as the placeholders in the SQL text, so keep
            // the two lists aligned when adding or removing a column. SendFee and TotalPrice are
            // cast to double, and the OrderStateType enum is stored as its int value.
            DbParameter[] parms = new DbParameter[]{
								DbHelper.MakeInParam("@UserName", (DbType)OleDbType.VarWChar, info.UserName),
		DbHelper.MakeInParam("@Address", (DbType)OleDbType.VarWChar, info.Address),
		DbHelper.MakeInParam("@PostCode", (DbType)OleDbType.VarWChar, info.PostCode),
		DbHelper.MakeInParam("@Phone", (DbType)OleDbType.VarWChar, info.Phone),
		DbHelper.MakeInParam("@Telephone", (DbType)OleDbType.VarWChar, info.Telephone),
		DbHelper.MakeInParam("@SendType", (DbType)OleDbType.VarWChar, info.SendType),
		DbHelper.MakeInParam("@SendFee", (DbType)OleDbType.Double, (double)info.SendFee),
		DbHelper.MakeInParam("@TotalPrice", (DbType)OleDbType.Double, (double)info.TotalPrice),
		DbHelper.MakeInParam("@PayType", (DbType)OleDbType.VarWChar, info.PayType),
		DbHelper.MakeInParam("@OrderStateTypeID", (DbType)OleDbType.Integer, (int)info.OrderStateType),
		DbHelper.MakeInParam("@JCodes", (DbType)OleDbType.Binary, SerializeData(info.JCodes)),
		DbHelper.MakeInParam("@Description", (DbType)OleDbType.VarWChar, info.Description),
		DbHelper.MakeInParam("@AddTime", (DbType)OleDbType.DBTimeStamp, info.AddTime.ToString("yyyy-MM-dd HH:mm:ss"))
								}; 
            // The statement's result is discarded, so the caller gets no affected-row count and no
            // new OrderID back.
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }
        /// <summary>
        /// 更新记录
        /// </summary>
        public void UpdateOrderInfo(OrderInfo info)
        {
            #region sql
            // Every column, AddTime included, is overwritten with the values in info, so a
            // partially filled info replaces stored data with its defaults.
            string sql = "UPDATE [OrderInfo] SET ";
            sql += "[UserName]=@UserName";
            sql += ",[Address]=@Address";
            sql += ",[PostCode]=@PostCode";
            sql += ",[Phone]=@Phone";
            sql += ",[Telephone]=@Telephone";
            sql += ",[SendType]=@SendType";
            sql += ",[SendFee]=@SendFee";
            sql += ",[TotalPrice]=@TotalPrice";
            sql += ",[PayType]=@PayType";
            sql += ",[OrderStateTypeID]=@OrderStateTypeID";
            sql += ",[JCodes]=@JCodes";
            sql += ",[Description]=@Description";
            sql += ",[AddTime]=@AddTime";
            sql += " WHERE [OrderID]=@OrderID";
            #endregion


            // @OrderID comes last because its placeholder sits in the WHERE clause after all the
            // SET placeholders.
            DbParameter[] parms = new DbParameter[]{
								DbHelper.MakeInParam("@UserName", (DbType)OleDbType.VarWChar, info.UserName),
		DbHelper.MakeInParam("@Address", (DbType)OleDbType.VarWChar, info.Address),
		DbHelper.MakeInParam("@PostCode", (DbType)OleDbType.VarWChar, info.PostCode),
		DbHelper.MakeInParam("@Phone", (DbType)OleDbType.VarWChar, info.Phone),
		DbHelper.MakeInParam("@Telephone", (DbType)OleDbType.VarWChar, info.Telephone),
		DbHelper.MakeInParam("@SendType", (DbType)OleDbType.VarWChar, info.SendType),
		DbHelper.MakeInParam("@SendFee", (DbType)OleDbType.Double, (double)info.SendFee),
		DbHelper.MakeInParam("@TotalPrice", (DbType)OleDbType.Double, (double)info.TotalPrice),
		DbHelper.MakeInParam("@PayType", (DbType)OleDbType.VarWChar, info.PayType),
		DbHelper.MakeInParam("@OrderStateTypeID", (DbType)OleDbType.Integer, (int)info.OrderStateType),
		DbHelper.MakeInParam("@JCodes", (DbType)OleDbType.Binary, SerializeData(info.JCodes)),
		DbHelper.MakeInParam("@Description", (DbType)OleDbType.VarWChar, info.Description),
		DbHelper.MakeInParam("@AddTime", (DbType)OleDbType.DBTimeStamp, info.AddTime.ToString("yyyy-MM-dd HH:mm:ss")),
		DbHelper.MakeInParam("@OrderID", (DbType)OleDbType.Integer, info.OrderID)
                                }; 
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }
        /// <summary>
        /// 更新订单状态
        /// </summary>
        public int UpdateOrderStateType(OrderStateType oType, string ids)
        {
            // Rebuilds the id list from parsed integers, so text in ids reaches the SQL only as
            // numbers; for example, " 3, x,5" becomes "3,5".
            StringBuilder safeIds = new StringBuilder();
            // A null ids is treated as empty, which yields no ids.
            foreach (string id in (ids ?? string.Empty).Split(','))
            {
                int value;
                // Entries that are not integers are skipped silently rather than raising an error.
                if (int.TryParse(id.Trim(), out value))
                {
                    if (safeIds.Length > 0) safeIds.Append(',');
                    safeIds.Append(value);
                }
            }
            #region sql
            // The IN list is formatted into the text because its length varies, while the state
            // value still travels as a parameter.
            string sql = string.Format("UPDATE [OrderInfo] SET [OrderStateTypeID]=@OrderStateTypeID WHERE [OrderID] in ({0})", safeIds);
            #endregion
            DbParameter[] parms = new DbParameter[]{
			                   DbHelper.MakeInParam("@OrderStateTypeID", DbType.Boolean, (int)oType)
                                }; 
            // Returns the count reported by ExecuteNonQuery, which lets callers compare it with
            // the number of ids they passed.
            int r = DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
            return r;
        }
        /// <summary>
        /// 删除记录
        /// </summary>
        public void DelOrderInfoByID(int orderID)
        {
            // Removes at most the one row whose OrderID matches.
            string sql = "DELETE FROM [OrderInfo] WHERE OrderID=@OrderID ";
            DbParameter[] parms = new DbParameter[]{
			                        DbHelper.MakeInParam("@OrderID", DbType.Boolean, orderID) 
                                }; 
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }
        /// <summary>
        /// 删除多条记录
        /// </summary>
        public void DelOrderInfoByIds(string ids)
        {
            // Unlike UpdateOrderStateType, entries are not filtered: a null ids throws at Split,
            // and an empty or non-numeric entry makes int.Parse throw.
            string[] linkage = ids.Split(',');
            int i = 0;
            // Each id runs its own DELETE, one after another; for "4,7" row 4 is deleted before
            // row 7, and a parse failure later in the list leaves earlier deletions in place.
            for (; i < linkage.Length; i++)
            {
                DelOrderInfoByID(int.Parse(linkage[i]));
            }
        }
    }
}
