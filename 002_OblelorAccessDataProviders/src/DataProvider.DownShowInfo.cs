/*
 * Reads, updates and deletes rows of the DownShowInfo table through DbHelper with parameterized
 * SQL text, and maps a fetched row to a DownShowInfo via SetDataReader. Single-row operations bind
 * every value as a parameter. The batch updates instead splice a comma-separated ID list into an
 * IN clause, after ToSafeIdList keeps only the pieces that parse as integers. The batch delete
 * splits the list itself and calls the single-row delete once per ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Data.Common;
using System.Globalization;

using Oblelor.Common;

namespace Oblelor.AccessDataProviders
{
    public partial class DataProvider
    {        

        public void UpdateDownShowInfo(DownShowInfo info)
        { 
            // Overwrites every listed column of the row whose ID matches; ID is the only value in
            // the WHERE clause, so it is the last placeholder.
            string sql = "update [DownShowInfo] set Title=@Title,ClassID=@ClassID,OrderID=@OrderID,Photo=@Photo,RealName=@RealName,RecommendType=@RecommendType,[Count]=@Count,Description=@Description,Content=@Content,UploadDate=@UploadDate where ID=@ID";

            // The eleven parameters are added in the same order as their placeholders appear in
            // the statement, from Title through ID.
            DbParameter[] parameters = new DbParameter[11];
            parameters[0] = DbHelper.MakeInParam("@Title", (DbType)OleDbType.VarWChar, info.Title);
            parameters[1] = DbHelper.MakeInParam("@ClassID", (DbType)OleDbType.Integer, info.ClassID);
            parameters[2] = DbHelper.MakeInParam("@OrderID", (DbType)OleDbType.Integer, info.OrderID);
            parameters[3] = DbHelper.MakeInParam("@Photo", (DbType)OleDbType.VarWChar, info.Photo);
            parameters[4] = DbHelper.MakeInParam("@RealName", (DbType)OleDbType.VarWChar, info.RealName);
            // The enum is bound as its integer value.
            parameters[5] = DbHelper.MakeInParam("@RecommendType", (DbType)OleDbType.Integer, (int)info.RecommendType);
            parameters[6] = DbHelper.MakeInParam("@Count", (DbType)OleDbType.Integer, info.DownCount);
            parameters[7] = DbHelper.MakeInParam("@Description", (DbType)OleDbType.VarWChar, info.Description);
            parameters[8] = DbHelper.MakeInParam("@Content", (DbType)OleDbType.VarWChar, info.DownContent);

            // The upload time is passed as text with a four-digit year and a 24-hour clock down to
            // whole seconds, so any fraction of a second is dropped.
            parameters[9] = DbHelper.MakeInParam("@UploadDate", (DbType)OleDbType.DBTimeStamp, info.UploadDate.ToString("yyyy-MM-dd HH:mm:ss"));
            parameters[10] = DbHelper.MakeInParam("@ID", (DbType)OleDbType.Integer, info.ID);
     
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }

        public int UpdateDownShowInfoClassID(int classID, string ids)
        {
            // Only integers that survive ToSafeIdList are written into the IN list, while the
            // class ID itself is bound as a parameter; the method returns the count that
            // DbHelper.ExecuteNonQuery reports.
            var sql = "update [DownShowInfo] set ClassID=@ClassID where id in(" + ToSafeIdList(ids) + ")";
            DbParameter[] parameters = new DbParameter[1];
            parameters[0] = DbHelper.MakeInParam("@ClassID", (DbType)OleDbType.Integer, classID);

            return DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);

        }

        public int UpdateDownShowInfoRecommendType(RecommendType type, string ids)
        {
            // Follows the same pattern as the class-ID update, binding the enum as its integer
            // value.
            var sql = "update [DownShowInfo] set RecommendType=@RecommendType where id in(" + ToSafeIdList(ids) + ")";
            DbParameter[] parameters = new DbParameter[1];
            parameters[0] = DbHelper.MakeInParam("@RecommendType", (DbType)OleDbType.Integer, (int)type);

            return DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);

        }

        public void DelDownShowInfoByID(int id)
        {
            string sql = "delete from [DownShowInfo] where id=@id";
            DbParameter[] parameters = new DbParameter[1];
            parameters[0] = DbHelper.MakeInParam("@ID", (DbType)OleDbType.Integer, id);

            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }  

        public void DelDownShowInfoByIds(string ids)
        {
            // Each comma-separated piece goes through Convert.ToInt32, so a non-numeric piece
            // throws and stops the loop, leaving earlier deletes in place; each ID runs as its own
            // statement.
            var sqlids=ids.Split(',');
            foreach (string id in sqlids)
            {
                DelDownShowInfoByID(Convert.ToInt32(id));
            }
        }  

        public DownShowInfo GetDownShowInfoByID(int id)
        {
            DownShowInfo info = null;

            string sql = "select * from [DownShowInfo] where id=@id";
            DbParameter[] parameters = new DbParameter[1];
            parameters[0] = DbHelper.MakeInParam("@ID", (DbType)OleDbType.Integer, id);

            // The using block disposes the reader; only the first matching row is mapped, and null
            // is returned when no row matches.
            using (var reader = DbHelper.ExecuteReader(CommandType.Text, sql, parameters))
            {
                if (reader.Read())
                {
                    info = SetDataReader.SetDownShowInfo(reader);
                }
            }

            return info;
        }

        /// <summary>
        /// Rebuilds the list from pieces that parse as invariant-culture integers after trimming
        /// and drops the rest; for example " 3, x,5" yields "3,5". Null or empty input gives an
        /// empty string.
        /// </summary>
        private static string ToSafeIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
                return string.Empty;

            List<string> safeIds = new List<string>();
            foreach (string id in ids.Split(','))
            {
                int value;
                if (int.TryParse(id.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                    safeIds.Add(value.ToString(CultureInfo.InvariantCulture));
            }
            return string.Join(",", safeIds.ToArray());
        }
    }
}
