/*
 * Reads and deletes part records and writes test-combination template rows through the partial
 * DataProvider. Each method builds one SQL text, runs it through DbHelper with its parameters, and
 * for queries turns each returned row into a PartInfo via SetDataReader.SetPartInfo. Template rows
 * are addressed by the integer value of their TemplateType, so that value acts as the row key.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Oblelor.Common;
using System.Data;
namespace Oblelor.AccessDataProviders
{
    public partial class DataProvider
    {
        #region 配件接口
        public void DelPartInfoByIds(string ids)
        {
            // Each entry goes to DelPartInfoByID in turn, so "3,7" deletes 3 then 7; an entry
            // int.Parse cannot read, such as the empty one after a trailing comma, throws after
            // earlier entries are already deleted.
            foreach(string ID in ids.Split(','))
            {
                DelPartInfoByID(int.Parse(ID));
            }
        }
        public bool GetPartNameExist(string partName)
        {
            bool exists = false;
            string sql = "select PartName from PartInfo where PartName=?";
            using (DbDataReader reader = DbHelper.ExecuteReader(CommandType.Text, sql, new DbParameter[]{ DbHelper.CreateDbParameter("@PartName", DbType.String, partName)}))
            {
                // Only the first row is read: any matching row, even among duplicates, makes the
                // result true.
                if (reader.Read())
                    exists = true;
            }
            return exists;
        }
        public PartInfo GetPartInfoByName(string partName)
        {
            PartInfo pi = null;
            string sql = "select PartID, PartName,PartType,PartJCodes from PartInfo where PartName =@partName";            
            DbParameter[] cmdParms ={DbHelper.CreateDbParameter("@PartName", DbType.String, partName)};
            using (DbDataReader reader = DbHelper.ExecuteReader(CommandType.Text, sql,cmdParms))
            {
                // With several parts of the same name only the first row is mapped; with none the
                // method returns null.
                if(reader.Read())
                {
                    pi = SetDataReader.SetPartInfo(reader);
                }
            }
            return pi;
        }
        /// <summary>
        /// 查询所有的配件，返回配件列表
        /// </summary>
        /// <returns>List类型</returns>
        public List<PartInfo> GetPartInfos()
        {
            List<PartInfo> pis = new List<PartInfo>();            
            string sql = string.Intern("select * from PartInfo");
            using (DbDataReader reader = DbHelper.ExecuteReader(CommandType.Text, sql))
            {
                // No rows gives an empty list, never null.
                while (reader.Read())
                    pis.Add(SetDataReader.SetPartInfo(reader));
            }
            return  pis;
        }
        /// <summary>
        /// 根据类型查询配件
        /// </summary>
        /// <param name="tIds">类型ID集合，用“,”分开</param>
        /// <returns>配件列表</returns>
        public List<PartInfo> GetPartInfosByTypeIds(string tIds)
        {
            List<PartInfo> pis = new List<PartInfo>();
            List<string> safeIds = new List<string>();
            if (tIds != null)
            {
                foreach (string id in tIds.Split(','))
                {
                    int value;
                    // Entries are kept only after parsing and re-printing as integers, so only
                    // digits reach the SQL text; " 2, x,5" becomes "2,5" and the query reads
                    // "in(2,5)".
                    if (int.TryParse(id.Trim(), out value))
                        safeIds.Add(value.ToString());
                }
            }
            // With no id left, the IN list would be empty, which Access refuses; no part matches.
            if (safeIds.Count == 0)
                return pis;
            string sql = string.Format(string.Intern("select * from PartInfo where PartType in({0})"), string.Join(",", safeIds));
            using (DbDataReader reader = DbHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (reader.Read())
                    pis.Add(SetDataReader.SetPartInfo(reader));
            }
            return pis;
        }
        #endregion

        #region 测试组合方案模板


       public void AddTemplateInfo(TemplateInfo info)
       {
            // The insert names no columns, so values fill the table's columns in order: type
            // first, then name.
            string sql = "insert into Template values (@tness,@tParts)";
            DbParameter[] prams = new DbParameter[] { 
                DbHelper.CreateDbParameter("@TType",DbType.Int32,(int)info.TemplateType),
                DbHelper.CreateDbParameter("@TContent",DbType.String,info.TemplateName)
            };
            DbHelper.ExecuteNonQuery(CommandType.Text,sql,prams);            
        }
        public void UpdateTemplateInfo(TemplateInfo info)
        {
            string sql = "update Template set [Name]=@tt where [Type]=@tp";
            // The parameters are listed in the order their placeholders appear in the SQL: name,
            // then type.
            DbParameter[] prams = new DbParameter[] { 
                DbHelper.CreateDbParameter("@TContent",DbType.String,info.TemplateName),
                DbHelper.CreateDbParameter("@TType",DbType.Int32,(int)info.TemplateType)
            };
            DbHelper.ExecuteNonQuery(CommandType.Text, sql,prams);
        }
        public void DelTemplateInfoByID(TemplateType tType)
        {
            // Every row whose Type equals the enum's integer value is removed.
            string sql = "delete from Template where [Type]=@TType";
            DbParameter[] prams = new DbParameter[] { 
                DbHelper.CreateDbParameter("@TType",DbType.Int32,(int)tType)
            };
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, prams);
        }
        #endregion
    }
}
