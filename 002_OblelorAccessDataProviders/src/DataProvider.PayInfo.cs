/*
 * Reads, adds, updates and deletes PayInfo rows and reads SendInfo rows, always through DbHelper
 * with named OleDb parameters. Each row is turned into an object by SetDataReader.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using Oblelor.Common;

namespace Oblelor.AccessDataProviders
{
    public partial class DataProvider
    {
        public List<PayInfo> GetPayInfos()
        {
            List<PayInfo> list = new List<PayInfo>();
            // Rows come back in PayID order, and an empty table gives an empty list rather than
            // null.
            using (DbDataReader reader = DbHelper.ExecuteReader(CommandType.Text, "SELECT * FROM [PayInfo] ORDER BY [PayID]"))
            {
                while (reader.Read())
                    list.Add(SetDataReader.SetPayInfo(reader));
            }
            return list;
        }

        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public PayInfo GetPayInfoByID(int payID)
        {
            // The using block disposes the reader even though the method returns from inside it.
            using (DbDataReader reader = DbHelper.ExecuteReader(CommandType.Text, "SELECT * FROM [PayInfo] WHERE [PayID]=@PayID",
                DbHelper.MakeInParam("@PayID", (DbType)OleDbType.Integer, payID)))
            {
                return reader.Read() ? SetDataReader.SetPayInfo(reader) : null;
            }
        }

        /// <summary>
        /// Returns the new PayID.
        /// </summary>
        public int AddPayInfo(PayInfo info)
        {
            int id;
            // The two parameters are added in the same order as the VALUES placeholders.
            DbHelper.ExecuteNonQuery(out id, CommandType.Text, "INSERT INTO [PayInfo] ([PayName],[Description]) VALUES (@PayName,@Description)",
                DbHelper.MakeInParam("@PayName", (DbType)OleDbType.VarWChar, info.PayName),
                DbHelper.MakeInParam("@Description", (DbType)OleDbType.VarWChar, info.Description));
            return id;
        }

        /// <summary>
        /// The affected row count is not read, so an id that matches no row goes by without any
        /// error here.
        /// </summary>
        public void UpdatePayInfo(PayInfo info)
        {
            // Bound by position: @PayID stays last, as in the WHERE clause.
            DbHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [PayInfo] SET [PayName]=@PayName,[Description]=@Description WHERE [PayID]=@PayID",
                DbHelper.MakeInParam("@PayName", (DbType)OleDbType.VarWChar, info.PayName),
                DbHelper.MakeInParam("@Description", (DbType)OleDbType.VarWChar, info.Description),
                DbHelper.MakeInParam("@PayID", (DbType)OleDbType.Integer, info.PayID));
        }

        public void DelPayInfoByID(int payID)
        {
            // Deleting an id that does not exist changes nothing and is not reported.
            DbHelper.ExecuteNonQuery(CommandType.Text, "DELETE FROM [PayInfo] WHERE [PayID]=@PayID",
                DbHelper.MakeInParam("@PayID", (DbType)OleDbType.Integer, payID));
        }

        public List<SendInfo> GetSendInfos()
        {
            List<SendInfo> list = new List<SendInfo>();
            // Rows come back in SendID order, and an empty table gives an empty list.
            using (DbDataReader reader = DbHelper.ExecuteReader(CommandType.Text, "SELECT * FROM [SendInfo] ORDER BY [SendID]"))
            {
                while (reader.Read())
                    list.Add(SetDataReader.SetSendInfo(reader));
            }
            return list;
        }

        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public SendInfo GetSendInfoByID(int sendID)
        {
            // As with the PayInfo lookup, the reader is disposed when the method returns.
            using (DbDataReader reader = DbHelper.ExecuteReader(CommandType.Text, "SELECT * FROM [SendInfo] WHERE [SendID]=@SendID",
                DbHelper.MakeInParam("@SendID", (DbType)OleDbType.Integer, sendID)))
            {
                return reader.Read() ? SetDataReader.SetSendInfo(reader) : null;
            }
        }
    }
}
