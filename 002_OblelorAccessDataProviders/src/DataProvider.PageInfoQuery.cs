/*
 * Reads PageInfo rows from an OleDb database into PageInfo objects and writes PartInfo rows with
 * insert, update and delete commands. Each method builds its SQL text and parameter array and
 * hands them to DbHelper. Read methods map rows with SetDataReader.SetPageInfo inside a using
 * block, so the reader is disposed before the method returns. Single-row lookups return null when
 * nothing matches, and list lookups return an empty list. A part's JCodes are stored as binary
 * produced by SerializeData.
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
        /// <summary>
        /// Only the first row the reader yields is mapped; an unknown PageId gives null.
        /// </summary>
        public PageInfo GetPageInfoByID(int pageID)
        {
            string sSql = "Select * from PageInfo Where PageId=@PageId";
            DbParameter[] cmdDatas = new DbParameter[] { DbHelper.MakeInParam("@PageId", DbType.Boolean, pageID) };
            PageInfo model = null;
            using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sSql, cmdDatas))
            {
                if (dr.Read())
                {
                    model = SetDataReader.SetPageInfo(dr);
                }
            }
            return model;
        }

        /// <summary>
        /// Looks for a row whose DefaultType equals 1. If several rows qualify, only the first one
        /// read is returned, and the query has no ordering to fix which one that is.
        /// </summary>
        public PageInfo GetPageInfoByDefault()
        {
            string sSql = "Select * from PageInfo Where DefaultType=@IsDefault";
            DbParameter[] cmdDatas = new DbParameter[] { DbHelper.MakeInParam("@IsDefault", DbType.Boolean, 1) };
            PageInfo model = null;
            using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sSql, cmdDatas))
            {
                if (dr.Read())
                {
                    model = SetDataReader.SetPageInfo(dr);
                }
            }
            return model;
        }

        /// <summary>
        /// Returns all pages ordered by PageId ascending; an empty table gives an empty list.
        /// </summary>
        public List<PageInfo> GetPageInfos()
        {
            string sSql = "Select * from PageInfo Order By PageId ASC";
            List<PageInfo> models = new List<PageInfo>();
            using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sSql))
            {
                while (dr.Read())
                {
                    models.Add(SetDataReader.SetPageInfo(dr));
                }
            }
            return models;
        }

        public List<PageInfo> GetPageInfos(PageType pType)
        {
            string sSql = "Select * from PageInfo Where [Type]=@PageType Order By PageId ASC";
            // The enum is cast to its integer value, so the query compares against the number
            // stored in the Type column.
            DbParameter[] cmdDatas = new DbParameter[] { DbHelper.MakeInParam("@PageType", DbType.Boolean, (int)pType) };
            List<PageInfo> models = new List<PageInfo>();
            using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sSql, cmdDatas))
            {
                while (dr.Read())
                {
                    models.Add(SetDataReader.SetPageInfo(dr));
                }
            }
            return models;
        }

        /// <summary>
        /// Each comma-separated token is trimmed and kept only if it parses as an int. For example,
        /// " 3, x,7,," yields "3,7" and the query "... in (3,7)". Rebuilding each id with
        /// value.ToString() means only the parsed numbers reach the SQL text built by
        /// string.Format. Rows come back in the database's order, not the input order.
        /// </summary>
        public List<PageInfo> GetPageInfosByIds(string ids)
        {
            List<PageInfo> list = new List<PageInfo>();
            List<string> idList = new List<string>();
            foreach (string id in (ids ?? string.Empty).Split(','))
            {
                int value;
                if (int.TryParse(id.Trim(), out value))
                {
                    idList.Add(value.ToString());
                }
            }
            // A null string or one with no valid ids skips the query, which avoids the invalid "in
            // ()", and returns an empty list.
            if (idList.Count > 0)
            {
                string sSql = string.Format("Select * from PageInfo Where PageId in ({0})", string.Join(",", idList));
                using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sSql))
                {
                    while (dr.Read())
                    {
                        list.Add(SetDataReader.SetPageInfo(dr));
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// PartId is not supplied, and the new id is not read back into info.
        /// </summary>
        public void AddPartInfo(PartInfo info)
        {
            string sSql = "Insert into PartInfo(PartName,PartType,PartJCodes) Values(@PartName,@PartType,@PartJCodes)";
            DbParameter[] cmdDatas = new DbParameter[] {
                                                    DbHelper.MakeInParam("@PartName",(DbType)OleDbType.VarWChar,info.PartName),
                                                    DbHelper.MakeInParam("@PartType",DbType.Boolean,(int)info.PartType),
                                                    DbHelper.MakeInParam("@PartJCodes",(DbType)OleDbType.Binary,SerializeData(info.JCodes))
                                                };
            DbHelper.ExecuteNonQuery(CommandType.Text, sSql, cmdDatas);
        }

        public void UpdatePartInfo(PartInfo info)
        {
            string sSql = "Update PartInfo set PartName=@PartName,PartType=@PartType,PartJCodes=@PartJCodes Where PartId=@PartId";
            // With OleDb text commands, parameters are matched by position, so @PartId must stay
            // last to line up with the WHERE clause.
            DbParameter[] cmdDatas = new DbParameter[] {
                                                    DbHelper.MakeInParam("@PartName",(DbType)OleDbType.VarWChar,info.PartName),
                                                    DbHelper.MakeInParam("@PartType",DbType.Boolean,(int)info.PartType),
                                                    DbHelper.MakeInParam("@PartJCodes",(DbType)OleDbType.Binary,SerializeData(info.JCodes)),
                                                    DbHelper.MakeInParam("@PartId",DbType.Boolean,info.PartID)
                                                };
            DbHelper.ExecuteNonQuery(CommandType.Text, sSql, cmdDatas);
        }

        public void DelPartInfoByID(int partID)
        {                        
            // The extra PartId > 0 condition means a zero or negative id deletes nothing.
            string sSql = "Delete From PartInfo Where PartId=@PartId and PartId > 0";
            DbParameter[] cmdDatas = new DbParameter[] {
                                                    DbHelper.MakeInParam("@PartId",DbType.Boolean,partID)
                                                };
            DbHelper.ExecuteNonQuery(CommandType.Text, sSql, cmdDatas);
        }

        public void DelPartInfoByName(string partName)
        {
            // Removes every row with exactly this name, so all parts that share the name are
            // deleted together.
            string sSql = "Delete From PartInfo Where PartName=@PartName";
            DbParameter[] cmdDatas = new DbParameter[] {
                                                    DbHelper.MakeInParam("@PartName",(DbType)OleDbType.VarWChar,partName)
                                                };
            DbHelper.ExecuteNonQuery(CommandType.Text, sSql, cmdDatas);
        }
    }
}
