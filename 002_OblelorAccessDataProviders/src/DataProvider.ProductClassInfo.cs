/*
 * Stores product categories in the PInfoProductClass table, where each row has a ParentID and a
 * SubCount of its children. Deleting a category first deletes its products, then lowers the
 * parent's SubCount, and only then removes the row itself. Reads go through
 * DbHelper.ExecuteReader, and SetDataReader.SetProductClassInfo maps each row. A single lookup
 * returns null when no row matches, and a list lookup returns an empty list. The batch methods
 * take a comma-separated string of IDs.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using Oblelor.Common;

namespace Oblelor.AccessDataProviders
{
    public partial class DataProvider
    {
        /// <summary>
        /// 删除类别
        /// </summary>
        public void DelProductClassInfoByID(int classID)
        {
            // Products are removed one at a time through DelProductShowInfoByID, before the
            // category row goes, so that no product is left pointing at a deleted class.
            List<ProductShowInfo> products = this.GetProductShowInfosByClassID(classID);
            foreach (ProductShowInfo product in products)
            {
                this.DelProductShowInfoByID(product.ID);
            }
            // This fetch must come before the DELETE below, because it needs the row's ParentID.
            // Run after the delete, it would return null and the parent's SubCount would never be
            // changed.
            ProductClassInfo classInfo = this.GetProductClassInfoByID(classID);
            if (classInfo != null)
            {
                ProductClassInfo parentInfo = this.GetProductClassInfoByID(classInfo.ParentID);
                // A top-level category whose ParentID matches no row gets null here, so no count
                // is changed.
                if (parentInfo != null)
                {
                    // For example, a parent with SubCount 3 is saved with 2. The whole parent
                    // entity is written back through UpdateProductClassInfo.
                    parentInfo.SubCount = parentInfo.SubCount - 1;
                    this.UpdateProductClassInfo(parentInfo);
                }
            }
            string sql = "DELETE FROM PinfoProductClass WHERE ClassID=@classID";
            DbParameter[] parameters = new DbParameter[1];
            parameters[0] = DbHelper.MakeInParam("@classID", DbType.Boolean, (object) classID);
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// 按ID批量删除类别
        /// </summary>
        public void DelProductClassInfoByIds(string ids)
        {
            // Every part goes to int.Parse, so an empty part (as in "3,,5" or a trailing comma) or
            // non-numeric text throws FormatException. By then the IDs before it are already
            // deleted and the IDs after it are not.
            string[] idParts = ids.Split(new char[] { ',' });
            for (int i = 0; i < idParts.Length; i++)
            {
                this.DelProductClassInfoByID(int.Parse(idParts[i]));
            }
        }

        /// <summary>
        /// 按ID获取类别实体
        /// </summary>
        /// <param name="classID">类别ID</param>
        public ProductClassInfo GetProductClassInfoByID(int classID)
        {
            ProductClassInfo classInfo = null;
            string sql = "SELECT * FROM PInfoProductClass WHERE (classID=@classID)";
            DbParameter[] parameters = new DbParameter[1];
            parameters[0] = DbHelper.MakeInParam("@classID", DbType.Boolean, (object) classID);
            using (DbDataReader reader = DbHelper.ExecuteReader(CommandType.Text, sql, parameters))
            {
                // Only the first matching row is read, and null is returned when there is none.
                if (reader.Read())
                {
                    classInfo = SetDataReader.SetProductClassInfo(reader);
                }
            }
            return classInfo;
        }

        /// <summary>
        /// 按父类ID获取类别子类列表
        /// </summary>
        public List<ProductClassInfo> GetProductClassInfoByParentID(int parentID)
        {
            List<ProductClassInfo> classes = new List<ProductClassInfo>();
            // Children come back sorted by orderNum, which is their display order.
            string sql = "SELECT * FROM PInfoProductClass WHERE (parentID=@parentID) ORDER BY orderNum";
            DbParameter[] parameters = new DbParameter[1];
            parameters[0] = DbHelper.MakeInParam("@parentID", DbType.Boolean, (object) parentID);
            using (DbDataReader reader = DbHelper.ExecuteReader(CommandType.Text, sql, parameters))
            {
                while (reader.Read())
                {
                    classes.Add(SetDataReader.SetProductClassInfo(reader));
                }
            }
            return classes;
        }

        /// <summary>
        /// 获取所以类别实体
        /// </summary>
        public List<ProductClassInfo> GetProductClassInfos()
        {
            List<ProductClassInfo> classes = new List<ProductClassInfo>();
            string sql = "SELECT * FROM PinfoProductClass ORDER BY orderNum";
            using (DbDataReader reader = DbHelper.ExecuteReader(CommandType.Text, sql, new DbParameter[0]))
            {
                while (reader.Read())
                {
                    classes.Add(SetDataReader.SetProductClassInfo(reader));
                }
            }
            return classes;
        }

        /// <summary>
        /// 按IDs序列字符串获取类别集合
        /// </summary>
        public List<ProductClassInfo> GetProductClassInfosByIds(string ids)
        {
            List<ProductClassInfo> classes = new List<ProductClassInfo>();
            StringBuilder safeIds = new StringBuilder();
            // A null input is treated as empty. Each part is trimmed and kept only if it parses as
            // an int, so " 3, x,5" becomes "3,5". Because the list is rebuilt from parsed integers
            // only, it can be formatted straight into the IN clause.
            foreach (string id in (ids ?? string.Empty).Split(new char[] { ',' }))
            {
                int value;
                if (int.TryParse(id.Trim(), out value))
                {
                    if (safeIds.Length > 0)
                    {
                        safeIds.Append(',');
                    }
                    safeIds.Append(value);
                }
            }
            // When nothing parsed, the query is skipped and an empty list is returned, since "IN
            // ()" would not be a valid query.
            if (safeIds.Length == 0)
            {
                return classes;
            }
            // Rows with the same OrderNum are ordered by ClassID, so the result order is
            // repeatable.
            string sql = string.Format("SELECT * FROM PInfoProductClass WHERE ClassID in ({0}) ORDER By OrderNum,ClassID", safeIds.ToString());
            using (DbDataReader reader = DbHelper.ExecuteReader(CommandType.Text, sql, new DbParameter[0]))
            {
                while (reader.Read())
                {
                    classes.Add(SetDataReader.SetProductClassInfo(reader));
                }
            }
            return classes;
        }
    }
}
