/*
 * Reads and writes rows of the NewsShowInfo table through DbHelper, using parameterized SQL
 * commands. Each read joins the row to dt_NewsClass on ClassID and passes the open reader to
 * SetDataReader.SetNewsShowInfo to build the object, so a news row whose class is missing from
 * dt_NewsClass is never returned. The two bulk updates put a comma-separated ID list into an IN
 * clause after SanitizeIds reduces it to integers. The bulk delete instead runs one delete command
 * per ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using Oblelor.Common;

namespace Oblelor.AccessDataProviders
{
    /// <summary>
    /// 数据库访问类
    /// </summary>
    public partial class DataProvider
    {
        #region NewsShowInfo 资讯展示 数据库访问接口

        /// <summary>
        /// 修改资讯展示信息
        /// </summary>
        /// <param name="info">资讯信息</param>
        public void UpdateNewsShowInfo(NewsShowInfo info)
        {
            // The parameter array below lists values in the same order as the placeholders in this
            // text, because OLE DB binds parameters by position, not by name; reorder both
            // together or values land in the wrong columns.
            string sql = @"UPDATE NewsShowInfo SET NewsTitle = @NewsTitle,ClassID=@ClassID,OrderID=@OrderID,NewsImg=@NewsImg,
                            RecommendType=@RecommendType,NewsIntroduction = @NewsIntroduction,
                            NewsContent=@NewsContent,CreateTime=@CreateTime WHERE ID=@ID";
            // CreateTime is written from AddTime formatted as yyyy-MM-dd, so the time of day is
            // dropped; two items saved on the same day then tie in the newest-first ordering of
            // GetNewsShowInfoByTop.
            DbParameter[] parms = new DbParameter[]{
                DbHelper.MakeInParam("@NewsTitle", (DbType)OleDbType.VarWChar, info.Title),
                DbHelper.MakeInParam("@ClassID", DbType.Boolean, info.ClassID),
                DbHelper.MakeInParam("@OrderID", DbType.Boolean, info.OrderID),
                DbHelper.MakeInParam("@NewsImg", (DbType)OleDbType.VarWChar, info.Photo),
                DbHelper.MakeInParam("@RecommendType", DbType.Boolean, (int)info.RecommendType),
                DbHelper.MakeInParam("@NewsIntroduction", (DbType)OleDbType.VarWChar, info.Description),
                DbHelper.MakeInParam("@NewsContent", (DbType)OleDbType.VarWChar, info.NewsContent),
                DbHelper.MakeInParam("@CreateTime", (DbType)OleDbType.DBTimeStamp, info.AddTime.ToString("yyyy-MM-dd")),
                DbHelper.MakeInParam("@ID", DbType.Boolean, info.ID)};
            // The affected-row count is discarded, so an ID that matches no row passes without any
            // error.
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }

        /// <summary>
        /// 根据分类ID，修改分类信息
        /// </summary>
        /// <param name="classID">资讯分类ID</param>
        /// <param name="ids">修改分类信息的IDs(10,23,12,23)</param>
        public int UpdateNewsShowInfoClassID(int classID, string ids)
        {
            // Only the ID list is spliced into the SQL text, and only after SanitizeIds filters
            // it; for example, ids "10, 23,abc" becomes "10,23". The method returns the
            // affected-row count from ExecuteNonQuery.
            string sql = @"UPDATE NewsShowInfo SET ClassID=@ClassID WHERE ID in ("+SanitizeIds(ids)+")";
            DbParameter[] parms = new DbParameter[]{
                DbHelper.MakeInParam("@ClassID", DbType.Boolean, classID)};
            return DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }

        /// <summary>
        /// 根据推荐类型ID，修改推荐类型
        /// </summary>
        /// <param name="type">资讯推荐类型</param>
        /// <param name="ids">修改推荐类型的IDs(10,23,12,23)</param>
        public int UpdateNewsShowInfoRecommendType(RecommendType type, string ids)
        {
            // Same scheme as the class update; the enum is stored as its integer value.
            string sql = @"UPDATE NewsShowInfo SET RecommendType=@RecommendType WHERE ID in (" + SanitizeIds(ids) + ")";
            DbParameter[] parms = new DbParameter[]{
                DbHelper.MakeInParam("@RecommendType", DbType.Boolean, (int)type)};
            return DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }

        /// <summary>
        /// 只保留逗号分隔的ID中的整数
        /// </summary>
        /// <param name="ids">ID集合（逗号分隔）</param>
        private static string SanitizeIds(string ids)
        {
            List<string> safeIds = new List<string>();
            if (ids != null)
            {
                // Each piece is trimmed and kept only if it parses as an int, and value.ToString()
                // re-emits it in normal form, so " 007" becomes "7".
                foreach (string id in ids.Split(','))
                {
                    int value;
                    if (int.TryParse(id.Trim(), out value))
                    {
                        safeIds.Add(value.ToString());
                    }
                }
            }
            // Null, empty or all-invalid input yields an empty string, and duplicates such as
            // "23,23" are kept as they are.
            return string.Join(",", safeIds.ToArray());
        }

        /// <summary>
        /// 根据ID,删除指定的
        /// </summary>
        /// <param name="id">ID</param>
        public void DelNewsShowInfoByID(int id)
        {
            string sql = @"DELETE FROM NewsShowInfo WHERE ID=@ID";
            DbParameter[] parms = new DbParameter[] {DbHelper.MakeInParam("@ID", DbType.Boolean, id)
            };
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }

        /// <summary>
        /// 根据ID集合,删除指定的
        /// </summary>
        /// <param name="ids">ID集合（逗号分隔）</param>
        public void DelNewsShowInfoByIds(string ids)
        {
            // Each ID runs as its own delete command with no transaction. For "3,4," rows 3 and 4
            // are deleted before the empty last piece makes int.Parse throw. A null ids throws
            // before any delete runs.
            string[] strIDs = ids.Split(',');
            foreach (string id in strIDs)
            {
                DelNewsShowInfoByID(int.Parse(id));
            }
        }

        /// <summary>
        /// 根据ID，查询指定的第一个条资讯展示信息
        /// </summary>
        /// <param name="id">ID</param>
        public NewsShowInfo GetNewsShowInfoByID(int id)
        {
            NewsShowInfo info = null;
            string sql = @"SELECT NewsShowInfo.ID, NewsShowInfo.NewsTitle, NewsShowInfo.NewsIntroduction, NewsShowInfo.NewsImg, 
                            NewsShowInfo.NewsContent, NewsShowInfo.OrderID, NewsShowInfo.RecommendType, 
                            NewsShowInfo.CreateTime, NewsShowInfo.ClassID, dt_NewsClass.ClassName
                            FROM NewsShowInfo INNER JOIN dt_NewsClass ON NewsShowInfo.ClassID = dt_NewsClass.ClassID WHERE NewsShowInfo.ID = @ID";
            DbParameter[] parms = new DbParameter[] {DbHelper.MakeInParam("@ID", DbType.Boolean, id)
            };
            using (DbDataReader reader = DbHelper.ExecuteReader(CommandType.Text, sql, parms))
            {
                // Returns null when no row matches, including when the news row exists but its
                // ClassID has no row in dt_NewsClass.
                if (reader.Read())
                {
                    info = SetDataReader.SetNewsShowInfo(reader);
                }
            }
            return info;
        }

        /// <summary>
        /// 查询最新的一条记录，按照添加时间倒序排列
        /// </summary>
        public NewsShowInfo GetNewsShowInfoByTop()
        {
            NewsShowInfo info = null;
            string sql = @"SELECT NewsShowInfo.ID, NewsShowInfo.NewsTitle, NewsShowInfo.NewsIntroduction, NewsShowInfo.NewsImg, 
                            NewsShowInfo.NewsContent, NewsShowInfo.OrderID, NewsShowInfo.RecommendType, 
                            NewsShowInfo.CreateTime, NewsShowInfo.ClassID, dt_NewsClass.ClassName
                            FROM NewsShowInfo INNER JOIN dt_NewsClass ON NewsShowInfo.ClassID = dt_NewsClass.ClassID 
                            ORDER BY NewsShowInfo.CreateTime DESC";
            // Only the first row of the full ordered result is read, and disposing the reader
            // discards the rest; rows with equal CreateTime come back in no set order.
            using (DbDataReader reader = DbHelper.ExecuteReader(CommandType.Text, sql))
            {
                if (reader.Read())
                {
                    info = SetDataReader.SetNewsShowInfo(reader);
                }
            }
            return info;
        }

        /// <summary>
        /// 根据分类ID，查询指定的多条记录
        /// </summary>
        /// <param name="classID">分类classID</param>
        public List<NewsShowInfo> GetNewsShowInfosByClassID(int classID)
        {
           List<NewsShowInfo> list=null;
           // The list starts empty, so a class with no news yields an empty list rather than null.
           // Rows arrive in ascending ID order, not by OrderID.
           List<NewsShowInfo> infos = new List<NewsShowInfo>();
           string sql = @"SELECT NewsShowInfo.ID, NewsShowInfo.NewsTitle, NewsShowInfo.NewsIntroduction, NewsShowInfo.NewsImg, 
                            NewsShowInfo.NewsContent, NewsShowInfo.OrderID, NewsShowInfo.RecommendType, 
                            NewsShowInfo.CreateTime, NewsShowInfo.ClassID, dt_NewsClass.ClassName
                            FROM NewsShowInfo INNER JOIN dt_NewsClass ON NewsShowInfo.ClassID = dt_NewsClass.ClassID 
                            WHERE NewsShowInfo.ClassID=@ClassID ORDER BY NewsShowInfo.ID ASC";
            DbParameter[] parms = new DbParameter[] {DbHelper.MakeInParam("@ClassID", DbType.Boolean, classID)
            };
            using (DbDataReader reader = DbHelper.ExecuteReader(CommandType.Text, sql, parms))
            {
                while (reader.Read())
                {
                    infos.Add(SetDataReader.SetNewsShowInfo(reader));
                }
            }
            list = infos;
            return list;
        }

        #endregion
    }
}
