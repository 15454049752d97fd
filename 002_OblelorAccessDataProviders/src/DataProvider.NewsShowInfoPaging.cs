/*
 * Reads paged news rows joined to their class name, and writes product class rows. Both news
 * queries build a WHERE text that starts from an always-true condition and add one "and" clause
 * per active filter. They hand that text, the field list, the join, the order and the page size to
 * a PagerClass, read its Count, and map each row with SetDataReader.SetNewsShowInfo. Adding a
 * product class first raises the parent's SubCount through UpdateProductClassInfo, then puts the
 * new class after its siblings' highest OrderNum. The SQL text and the column and parameter names
 * come from Constant.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Text;
using Oblelor.Common;

using System.Data.Common;
using System.Web;

namespace Oblelor.AccessDataProviders
{
	public partial class DataProvider
	{
        #region 新闻



        /// <summary>
        /// Filters by a title substring, a recommend flag and one class ID, newest OrderID first.
        /// Count is set to the pager's total.
        /// </summary>
        public List<NewsShowInfo> GetNewsShowInfosByPage(int CurrentPage, int PageSize, ref int Count, int classID, RecommendType rType, string newsTitle)
        {
            List<NewsShowInfo> list = new List<NewsShowInfo>();

            PagerClass pager = new PagerClass();
            pager.CurrentPage = CurrentPage;
            pager.Condition = Constant.Condition_News_DEFAULT;
            // Single quotes are doubled so the title stays inside the literal, so O'Neil becomes
            // O''Neil. A null title formats as empty, giving like '%%', which matches every
            // non-null title.
            pager.Condition += string.Format(" and NewsTitle like '%{0}%'", newsTitle == null ? null : newsTitle.Replace("'", "''"));
            // RecommendType.All skips the flag filter; any other value is compared by its integer
            // value.
            if (rType != RecommendType.All)
            {
                pager.Condition += string.Format(" and "+Constant.VarTable_News_IsRecommend+" ={0}", (int)rType);
            }
            if (classID != 0)
            {
                // A classID of 0 means every class.
                pager.Condition = pager.Condition + string.Format(" and "+Constant.VarTable_News_NewsClassID+"={0}", classID);
            }
            pager.Fields = "a.*,b." + Constant.VarTable_NewsClass_Name;
            pager.MainField = Constant.VarTable_News_ID;
            pager.OrderExpression = Constant.VarTable_News_ORDERID +" desc";
            pager.PageSize = PageSize;
            pager.TableNames =  Constant.VarTable_News + " as a left join "+Constant.VarTable_NewsClass +" as b on a."+Constant.VarTable_NewsClass_ID+"=b."+Constant.VarTable_NewsClass_ID;
            // The reader is opened before the try block, so the finally block closes only a reader
            // that was actually returned. Count is read only after the query has run.
            DbDataReader Datareader = pager.ExecuteReader();
            try
            {
                Count = pager.Count;
                while (Datareader.Read())
                {
                    list.Add(SetDataReader.SetNewsShowInfo(Datareader));
                }
            }
            finally
            {
                if (Datareader != null)
                {
                    Datareader.Close();
                }
            }
            return list;
        }
        /// <summary>
        /// Filters by a comma list of class IDs instead of a title. A nonzero showCount adds a TOP
        /// clause to the selected fields.
        /// </summary>
        public List<NewsShowInfo> GetNewsShowInfosByPage(int CurrentPage, int PageSize, ref int Count, int showCount, string classIDs, RecommendType rType)
        {
            List<NewsShowInfo> list = new List<NewsShowInfo>();
            #region 分页查询信息
            
            PagerClass pager = new PagerClass();
            pager.CurrentPage = CurrentPage;
        #region 新闻属性
            pager.Condition = Constant.Condition_News_DEFAULT;
            if (rType != RecommendType.All)
            {
                pager.Condition += string.Format(" and " + Constant.VarTable_News_IsRecommend + " ={0}", (int)rType);
            }
        #endregion
        #region 新闻类型
            // Passing the column expression a.ClassID itself as classIDs means no class filter.
            if (classIDs != Constant.VarTable_News_NewsClassID)
            {
                // FilterIdList keeps only digits and commas, so "3, 7;x" becomes "3,7" before it
                // goes into the IN list.
                pager.Condition += string.Format(" and " + Constant.VarTable_News_NewsClassID + " in ({0})", FilterIdList(classIDs));
            }
        #endregion
            string topClause = string.Empty;
            if (showCount != 0)
            {
                topClause = string.Format("top {0} ", showCount);
            }
            // The format slot sits before the fields, so showCount 5 gives "top 5
            // a.*,b.ClassName". A showCount of 0 gives just "a.*,b.ClassName".
            pager.Fields = string.Format(Constant.NewsInfo_BASIC_PAGE_FIELDS, topClause);
            pager.MainField = Constant.VarTable_News_ID;
            pager.OrderExpression = Constant.VarTable_News_ORDERID + " desc";
            pager.PageSize = PageSize;
            pager.TableNames = Constant.QueryString_NewsInformation;
        #region ExecuteReader
            // The using block disposes the reader even when mapping a row throws.
            using (DbDataReader Datareader = pager.ExecuteReader())
            {
                Count = pager.Count;
                while (Datareader.Read())
                {
                    list.Add(SetDataReader.SetNewsShowInfo(Datareader));
                }
            }
            #endregion
        #endregion
            return list;
        }

        /// <summary>
        /// Null or empty input is returned unchanged. Otherwise every character other than 0-9 and
        /// ',' is dropped.
        /// </summary>
        private static string FilterIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
            {
                return ids;
            }
            StringBuilder sb = new StringBuilder();
            foreach (char c in ids)
            {
                if ((c >= '0' && c <= '9') || c == ',')
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
        #endregion
        #region 商品分类
        /// <summary>
        /// The parent row is updated before the insert runs. That update stores its SubCount,
        /// counted from the loaded value, plus one.
        /// </summary>
        public int AddProductClassInfo(ProductClassInfo info)
        {
            if (info.ParentID != 0)
            {
                ProductClassInfo parentInfo = GetProductClassInfoByID(info.ParentID);
                parentInfo.SubCount = GetProductClassSubCount(parentInfo) + 1;
                UpdateProductClassInfo(parentInfo);
            }

            int orderID = 1;
            string strSql;
            int newClassId = 0;

            // The parent ID is added to the SQL text, so this reads the highest OrderNum among the
            // new class's siblings.
            object maxOrder = DbHelper.ExecuteScalar(CommandType.Text, Constant.QUERY_PRODUCTCLASS_MAX_ORDER + info.ParentID);
            if (maxOrder != null)
            {
                if (maxOrder != System.DBNull.Value)
                {
                    if (IsNumericValue(maxOrder))
                    {
                        // If the siblings have OrderNum 1, 2 and 5, the new class gets 6. With no
                        // siblings, or a non-numeric result, it stays 1.
                        orderID = ToInt32Value(maxOrder) + 1;
                    }
                }
            }
            else
            {
                orderID = 1;
            }

            #region strSql
          
            strSql = Constant.Add_YYT_PRODUCTCLASS_SQL;
            #endregion

            // The array order matches the placeholder order in Add_YYT_PRODUCTCLASS_SQL. Keep them
            // aligned, because providers that bind by position, such as OleDb, ignore parameter
            // names.
            DbParameter[] DataParameters = new DbParameter[4];
            DataParameters[0] = (DbParameter)MakeInParam(Constant.INPUT_YYT_PRODUCTCLASS_ISMASTER, DbType.Boolean, info.ParentID);
            DataParameters[1] = (DbParameter)MakeInParam(Constant.INPUT_YYT_PRODUCTCLASS_ISLEAF, DbType.Boolean, orderID);
            DataParameters[2] = (DbParameter)MakeInParam(Constant.INPUT_YYT_PRODUCTCLASS_ISUSERULE, DbType.Boolean, GetProductClassSubCount(info));
            DataParameters[3] = (DbParameter)MakeInParam(Constant.INPUT_YYT_PRODUCTCLASS_CLASSNAME, (DbType)OleDbType.VarWChar, info.ClassName);

            // The out value carries the ID of the new row, and the method returns it.
            DbHelper.ExecuteNonQuery(out newClassId, CommandType.Text, strSql, DataParameters);

            return newClassId;

        }
        /// <param name="info">商品分类信息类</param>
        public void UpdateProductClassInfo(ProductClassInfo info)
        {
            // Overwrites ParentID, OrderNum, SubCount and ClassName on the row whose ClassID
            // matches info.ClassID.
            string strSql;
            #region strSql

            strSql = Constant.UPDATE_YYT_PRODUCTCLASS_SQL;

            #endregion
            DbParameter[] DataParameters = new DbParameter[5];
            DataParameters[0] = (DbParameter)MakeInParam(Constant.INPUT_YYT_PRODUCTCLASS_ISMASTER, DbType.Boolean, info.ParentID);
            DataParameters[1] = (DbParameter)MakeInParam(Constant.INPUT_YYT_PRODUCTCLASS_ISLEAF, DbType.Boolean, info.OrderID);
            DataParameters[2] = (DbParameter)MakeInParam(Constant.INPUT_YYT_PRODUCTCLASS_ISUSERULE, DbType.Boolean, GetProductClassSubCount(info));
            DataParameters[3] = (DbParameter)MakeInParam(Constant.INPUT_YYT_PRODUCTCLASS_CLASSNAME, (DbType)OleDbType.VarWChar, info.ClassName);
            // @ClassID goes last because it is the last placeholder, in the WHERE clause.
            DataParameters[4] = (DbParameter)MakeInParam(Constant.INPUT_YYT_PRODUCTCLASS_ID, DbType.Boolean, info.ClassID);
            DbHelper.ExecuteNonQuery(CommandType.Text, strSql, DataParameters);        
        }
        /// <summary>
        /// Casts the argument to ProductClassInfo and returns its SubCount. Any other type throws
        /// InvalidCastException, and null throws NullReferenceException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static int GetProductClassSubCount(object info) { return ((ProductClassInfo)info).SubCount; }
        #endregion
    }

    /// <summary>
    /// 新闻分页与商品分类的表名、列名和SQL
    /// </summary>
    internal static class Constant
    {
        public const string VarTable_News = "NewsShowInfo", VarTable_NewsClass = "dt_NewsClass", VarTable_NewsClass_ID = "ClassID", VarTable_NewsClass_Name = "ClassName";
        public const string VarTable_News_ID = "a.ID", VarTable_News_ORDERID = "a.OrderID", VarTable_News_IsRecommend = "a.RecommendType", VarTable_News_NewsClassID = "a.ClassID";
        /// <summary>
        /// The {0} slot in the field list is filled with the optional TOP clause, or with an empty
        /// string.
        /// </summary>
        public const string Condition_News_DEFAULT = "1=1", NewsInfo_BASIC_PAGE_FIELDS = "{0}a.*,b.ClassName";
        public const string QueryString_NewsInformation = "NewsShowInfo as a left join dt_NewsClass as b on a.ClassID=b.ClassID";
        /// <summary>
        /// Ends at "ParentID=" because callers append the parent ID directly.
        /// </summary>
        public const string QUERY_PRODUCTCLASS_MAX_ORDER = "SELECT MAX(OrderNum) FROM PInfoProductClass WHERE ParentID=";
        public const string Add_YYT_PRODUCTCLASS_SQL = "INSERT INTO PInfoProductClass (ParentID,OrderNum,SubCount,ClassName) VALUES (@ParentID,@OrderNum,@SubCount,@ClassName)";
        public const string UPDATE_YYT_PRODUCTCLASS_SQL = "UPDATE PInfoProductClass SET ParentID=@ParentID,OrderNum=@OrderNum,SubCount=@SubCount,ClassName=@ClassName WHERE ClassID=@ClassID";
        /// <summary>
        /// The constant names differ from what they hold. They map in order to ParentID, OrderNum,
        /// SubCount, ClassName and ClassID.
        /// </summary>
        public const string INPUT_YYT_PRODUCTCLASS_ISMASTER = "@ParentID", INPUT_YYT_PRODUCTCLASS_ISLEAF = "@OrderNum", INPUT_YYT_PRODUCTCLASS_ISUSERULE = "@SubCount", INPUT_YYT_PRODUCTCLASS_CLASSNAME = "@ClassName", INPUT_YYT_PRODUCTCLASS_ID = "@ClassID";
    }
}
