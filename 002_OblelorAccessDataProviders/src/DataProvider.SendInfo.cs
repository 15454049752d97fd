/*
 * Reads orders from the OrderInfo table and keeps the SendInfo table, through DbHelper for single
 * queries and PagerClass for paging. Each order row is turned into an OrderInfo by
 * SetDataReader.SetOrderInfo. The SendInfo write methods read their values through the static
 * getters at the end, which cast an object argument back to SendInfo. Deleting by a list of IDs
 * calls the single delete once for each ID.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using Oblelor.Common;
using System;
using System.Runtime.CompilerServices;

namespace Oblelor.AccessDataProviders
{
    public partial class DataProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderInfo GetOrderInfoByID(int orderID)
        {
            // Stays null when no row matches, so callers get null rather than an exception for an
            // unknown ID.
            OrderInfo result = null;
    
            string cmdText=string.Intern(@"select * from [OrderInfo] 
where [OrderID]=@ID;");

            DbParameter[] parms = {
				                DbHelper.MakeInParam(@"@ID", DbType.Boolean, orderID)};

            DbDataReader dataReader = DbHelper.ExecuteReader(CommandType.Text, cmdText, parms);

            try
            {
                // Only the first matching row is mapped; any further rows are ignored.
                if (dataReader.Read())
                {
                    result = SetDataReader.SetOrderInfo(dataReader);
                }
            }
            finally
            {
                // The reader is closed even when mapping throws.
                if (dataReader != null)
                {
                    dataReader.Close();
                }
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<OrderInfo> GetOrderInfosByPage(int CurrentPage, int PageSize,
            ref int Count, string userName, OrderStateType oType)
        {
            List<OrderInfo> result = new List<OrderInfo>();

            {
                PagerClass pc = new PagerClass();
                pc.CurrentPage = CurrentPage;

                pc.TableNames = @"[OrderInfo]";
                pc.Fields = @"*";
                pc.MainField = @"OrderID";
                pc.PageSize = PageSize;

                pc.OrderExpression = @"OrderID Desc";
                // The always-true start lets each filter be appended with a leading "and". For
                // example, state value 2 gives "1=1 and OrderStateTypeID=2".
                pc.Condition = @"1=1";
                // All adds no state filter; any other value filters on its numeric enum
                // value.
                if (oType != OrderStateType.All)
                {
                    pc.Condition += string.Format(@" and OrderStateTypeID={0}", (int)oType);
                }
                // A null userName also passes this test and becomes an empty string below, adding
                // "and UserName=''".
                if (userName != string.Empty)
                {
                    // Single quotes are doubled so the name stays inside the SQL string literal.
                    pc.Condition += string.Format(@" and UserName='{0}'", (userName ?? string.Empty).Replace("'", "''"));
                }

                using (DbDataReader dataReader = pc.ExecuteReader())
                {
                    // Count is taken after the query has run, inside the using block.
                    Count = pc.Count;
                    while (dataReader.Read())
                    {
                        // Rows come back newest first, following OrderExpression "OrderID Desc".
                        result.Add(SetDataReader.SetOrderInfo(dataReader));
                    }
                }
            }


            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int AddSendInfo(SendInfo info)
        {
            string cmdText=string.Intern(@"insert into [SendInfo] ([SendName], [SendFee], [Description])
values (@Subject,@ActionDate,@Actor);");

            // The parameters are listed in the same order as their placeholders in the SQL.
            DbParameter[] parms = {
				                DbHelper.MakeInParam(@"@Subject", (DbType)OleDbType.VarWChar, GetSendName(info)),
				                DbHelper.MakeInParam(@"@ActionDate", DbType.Date, (double)GetSendFee(info)),
				                DbHelper.MakeInParam(@"@Actor", (DbType)OleDbType.VarWChar, GetSendDescription(info))};

            int count = 0;
            // Count receives the number of affected rows, normally 1 for a single insert.
            DbHelper.ExecuteNonQuery(out count, CommandType.Text, cmdText, parms);

            return count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateSendInfo(SendInfo info)
        {
            string cmdText=string.Intern(@"update [SendInfo] set
[SendName]=@Subject,[SendFee]=@ActionDate,[Description]=@Actor 
where [SendID]=@ID;");

            // ID comes last, matching the WHERE placeholder, which follows the three SET
            // placeholders.
            DbParameter[] parms = {
				                DbHelper.MakeInParam(@"@Subject", (DbType)OleDbType.VarWChar, GetSendName(info)),
				                DbHelper.MakeInParam(@"@ActionDate", DbType.Date, (double)GetSendFee(info)),
				                DbHelper.MakeInParam(@"@Actor", (DbType)OleDbType.VarWChar, GetSendDescription(info)),
				                DbHelper.MakeInParam(@"@ID", DbType.Boolean, GetSendID(info))};

            DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, parms);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DelSendInfoByID(int sendID)
        {
            string cmdText=string.Intern(@"delete from [SendInfo] where [SendID]=@ID;");

            DbParameter[] parms = {
				                DbHelper.MakeInParam(@"@ID", DbType.Boolean, sendID)};

            DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, parms);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DelSendInfoByIds(string ids)
        {
            // For "3,5", SendID 3 and then 5 are deleted. An empty string splits into one empty
            // entry, which Convert.ToInt32 rejects with a FormatException.
            string[] prodIds = ids.Split(',');

            for (int i = 0; i < prodIds.Length; i++)
            {
                string id = prodIds[i];
                // Each ID runs in its own command, so an exception partway leaves the earlier
                // deletions in place.
                DelSendInfoByID(Convert.ToInt32(id));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSendName(object info) { return ((SendInfo)info).SendName; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSendFee(object info) { return ((SendInfo)info).SendFee; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSendDescription(object info) { return ((SendInfo)info).Description; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetSendID(object info) { return ((SendInfo)info).SendID; }
    }
}
