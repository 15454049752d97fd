/*
 * Reads product display rows from ProductShowInfo, left-joined to PInfoProductClass for the class
 * name, and turns each row into a ProductShowInfo through SetDataReader.SetProductShowInfo. The
 * single-row lookups and the per-class list run fixed SQL text from SelectData through
 * DbHelper.ExecuteReader. The two paged overloads instead build a WHERE condition string step by
 * step, starting from "1=1". They pass it to a new PagerClass together with the field, key, order
 * and table fragments. Each reader is disposed by a using block, and the paged overloads copy
 * pager.Count into the ref Count argument while the reader is still open.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Oblelor.Common;

namespace Oblelor.AccessDataProviders
{
    ///<summary>
    ///数据提供类。
    ///<summary>
    public partial class DataProvider
    {
        #region 产品楼层
        /// <summary>
        /// 根据分类ID获取产品数据
        /// </summary>
        /// <param name="id">分类ID</param>
        /// <returns></returns>
        public ProductShowInfo GetProductShowInfoByID(int id)
        {
            // Stays null when the query returns no row, so callers receive null rather than an
            // empty object.
            ProductShowInfo product=null;
            //获取SQL语句
            string strSql = SelectData.GetSQL(SQLType.取得产品显示数据类, string.Intern(SelectData.GetProductShowInfoByID));

            //获取参数
            DbParameter[] parms = { DbHelper.MakeInParam(string.Intern(SelectData.SelectDataParams_ClassID), DbType.Boolean,id) };

            //获取数据
            using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, strSql, parms))
            {
                // If several rows match, each one overwrites product and the last row read is
                // returned.
                while (dr.Read())
                {
                    product = (ProductShowInfo)SetDataReader.SetProductShowInfo(dr);
                }
            }
            return product;
        }
        #endregion

        #region 首页显示
        /// <summary>
        /// 获取随机一个产品
        /// </summary>
        /// <returns></returns>
        public ProductShowInfo GetProductShowInfoByTop()
        {
            // Null is returned when the table has no rows.
            ProductShowInfo product = null;
            //获取SQL语句
            string strSql = SelectData.GetSQL(SQLType.取得产品显示数据类, string.Intern(SelectData.GetProductShowInfoByTop));

            //获取数据
            using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, strSql))
            {
                while (dr.Read())
                {
                    product = (ProductShowInfo)SetDataReader.SetProductShowInfo(dr);
                }
            }
            return product;
        }
        #endregion

        #region 产品列表
        /// <summary>
        /// 取得指定菜单下面显示信息
        /// </summary>
        /// <param name="classID">菜单ID</param>
        /// <returns></returns>
        public List<ProductShowInfo> GetProductShowInfosByClassID(int classID)
        {
            //返回类表
            List<ProductShowInfo> proList = new List<ProductShowInfo>();
            // A classID of 0 returns the empty list without touching the database.
            if (classID == 0)
                return proList;

            //获取SQL语句
            string strSql = SelectData.GetSQL(SQLType.取得产品显示数据类, string.Intern(SelectData.GetProductShowInfosByClassID));

            //获取参数
            DbParameter[] parms = { DbHelper.MakeInParam(string.Intern(SelectData.SelectDataParams_ClassID), DbType.Boolean,classID) };
            
            //获取数据
            using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, strSql, parms))
            {
                while (dr.Read())
                {
                    // Rows keep the query's a.OrderID DESC order.
                    proList.Add(SetDataReader.SetProductShowInfo(dr));
                }
            }
            return proList;
        }

        /// <summary>
        /// 获取类别列表数据--
        /// </summary>
        /// <param name="CurrentPage"></param>
        /// <param name="PageSize"></param>
        /// <param name="Count"></param>
        /// <param name="classID"></param>
        /// <param name="rType"></param>
        /// <param name="gType"></param>
        /// <param name="nType"></param>
        /// <returns></returns>
        public List<ProductShowInfo> GetProductShowInfosByPage(int CurrentPage, int PageSize, ref int Count, int classID, RecommendType rType, GoodType gType, NewType nType,string productTitle)
        {
            // The condition is plain text that the pager uses directly, so each fragment below
            // starts with " and" to follow the "1=1" seed.
            List<ProductShowInfo> proList = new List<ProductShowInfo>();
            PagerClass pager = new PagerClass();
            pager.CurrentPage = CurrentPage;
            pager.Condition = SelectData.SelectDataCondition_ProInfo;
            // A null title becomes empty and still adds the clause, giving " and a.Title like
            // '%%'". Single quotes are doubled, so a title of O'Neil becomes like '%O''Neil%'.
            pager.Condition += string.Format(SelectData.SelectData_ProTitle, (productTitle ?? string.Empty).Replace("'", "''"));
            // Each All value adds no clause. Other enum values are added to the condition as their
            // integer value.
            if (rType != RecommendType.All)
            {
                // For example, a value whose integer is 1 appends " and a.IsRecommend=1".
                pager.Condition += string.Format(SelectData.SelectData_Recommend, (int)rType);
            }
            if (gType != GoodType.All)
            {
                pager.Condition += string.Format(SelectData.SelectData_GoodType, (int)gType);
            }
            if (nType != NewType.All)
            {
                pager.Condition += string.Format(SelectData.SelectData_New, (int)nType);
            }
            // Here 0 means no class filter, and any other ID appends " and a.ClassID=" followed by
            // that number.
            if (classID != 0)
            {
                pager.Condition += string.Format(SelectData.SelectData_Class, classID);
            }
            // These settings do not depend on each other, and all of them are assigned before
            // ExecuteReader runs the query.
            pager.Fields = SelectData.SelectDataFields_ProInfo;
            pager.MainField = SelectData.SelectDataMainField_ProInfo;
            pager.OrderExpression = SelectData.SelectDataOrder_ProInfo;
            pager.PageSize = PageSize;
            pager.TableNames = SelectData.SelectDataTempName_ProInfo;
            //获取LIST数据
            using (DbDataReader dr = pager.ExecuteReader())
            {
                // Count is taken from the pager after ExecuteReader and before the rows are read.
                Count = pager.Count;
                while (dr.Read())
                {
                    proList.Add(SetDataReader.SetProductShowInfo(dr));
                }
            }
            return proList;
        }
        #endregion

        #region 类别获取

        /// <summary>
        /// 类别获取函数
        /// </summary>
        /// <param name="CurrentPage"></param>
        /// <param name="PageSize"></param>
        /// <param name="Count"></param>
        /// <param name="showCount"></param>
        /// <param name="classIDs"></param>
        /// <param name="rType"></param>
        /// <param name="gType"></param>
        /// <param name="nType"></param>
        /// <returns></returns>
        public List<ProductShowInfo> GetProductShowInfosByPage(int CurrentPage, int PageSize, ref int Count, int showCount, string classIDs, RecommendType rType, GoodType gType, NewType nType)
        {
            // Same pager flow as the overload above, but with no title filter, a list of class
            // IDs, and an optional top limit in the field list.
            List<ProductShowInfo> proList = new List<ProductShowInfo>();
            PagerClass pager = new PagerClass();
            pager.CurrentPage = CurrentPage;
            pager.Condition = SelectData.SelectDataCondition_ProInfo;
            if (rType != RecommendType.All)
            {
                pager.Condition += string.Format(SelectData.SelectData_Recommend, (int)rType);
            }
            if (gType != GoodType.All)
            {
                pager.Condition += string.Format(SelectData.SelectData_GoodType, (int)gType);
            }
            if (nType != NewType.All)
            {
                pager.Condition += string.Format(SelectData.SelectData_New, (int)nType);
            }
            // The exact text "0" means no category filter. Any other value goes through
            // GetSafeIdList before being formatted into the block clause.
            if (classIDs != "0")
            {
                // The cleaned list fills " and a.ClassID in ({0})", so an input such as "3,5"
                // yields " and a.ClassID in (...)" with whatever GetSafeIdList returns.
                pager.Condition += string.Format(SelectData.SelectData_Class_Block, GetSafeIdList(classIDs));
            }
            string topClause = string.Empty;
            // A showCount of 0 leaves topClause empty, so the field list gets no top limit.
            if (showCount != 0)
            {
                // For example, a showCount of 5 gives "top 5 ", and the trailing space keeps it
                // apart from a.* in the field template.
                topClause = string.Format(SelectData.SelectDataParams_ProTop, showCount);
            }
            // Fields is rebuilt from the top template every call, so topClause must be set before this
            // line.
            pager.Fields = string.Format(SelectData.SelectDataFields_ProInfoTop, topClause);
            pager.MainField = SelectData.SelectDataMainField_ProInfo;
            pager.OrderExpression = SelectData.SelectDataOrder_ProInfo;
            pager.PageSize = PageSize;
            pager.TableNames = SelectData.SelectDataTempName_ProInfo;
            using (DbDataReader dr = pager.ExecuteReader())
            {
                // The total is copied out before the rows are read, as in the other overload.
                Count = pager.Count;
                while (dr.Read())
                {
                    proList.Add(SetDataReader.SetProductShowInfo(dr));
                }
            }
            return proList;
        }

        #endregion
    }

    /// <summary>
    /// This enum has one member, which only labels the SQL lookups.
    /// </summary>
    internal enum SQLType { 取得产品显示数据类 }

    /// <summary>
    /// 产品显示的SQL语句、参数名与分页片段
    /// </summary>
    internal static class SelectData
    {
        /// <summary>
        /// Returns sql unchanged, and the type argument is not used.
        /// </summary>
        internal static string GetSQL(SQLType type, string sql) { return sql; }
        /// <summary>
        /// This is the shared SELECT-and-join prefix used by the ID and per-class queries.
        /// </summary>
        const string Select = "SELECT a.*, b.ClassName FROM ProductShowInfo AS a LEFT JOIN PInfoProductClass AS b ON a.ClassID = b.ClassID";
        internal const string GetProductShowInfoByID = Select + " WHERE a.ProductID = @ClassID";
        internal const string GetProductShowInfoByTop = "SELECT TOP 1 a.*, b.ClassName FROM ProductShowInfo AS a LEFT JOIN PInfoProductClass AS b ON a.ClassID = b.ClassID ORDER BY a.ProductID DESC";
        internal const string GetProductShowInfosByClassID = Select + " WHERE a.ClassID = @ClassID ORDER BY a.OrderID DESC";
        /// <summary>
        /// ProTop is formatted into the top field template, so 5 gives "top 5 a.*,b.ClassName".
        /// </summary>
        internal const string SelectDataParams_ClassID = "@ClassID", SelectDataParams_ProTop = "top {0} ";
        /// <summary>
        /// "1=1" is always true, so appended " and ..." fragments form a valid condition even when
        /// no filter applies.
        /// </summary>
        internal const string SelectDataCondition_ProInfo = "1=1", SelectData_ProTitle = " and a.Title like '%{0}%'", SelectData_Recommend = " and a.IsRecommend={0}";
        internal const string SelectData_GoodType = " and a.IsGoood={0}", SelectData_New = " and a.IsNew={0}", SelectData_Class = " and a.ClassID={0}", SelectData_Class_Block = " and a.ClassID in ({0})";
        /// <summary>
        /// MainField a.ProductID is the key column given to the pager.
        /// </summary>
        internal const string SelectDataFields_ProInfo = "a.*,b.ClassName", SelectDataFields_ProInfoTop = "{0}a.*,b.ClassName", SelectDataMainField_ProInfo = "a.ProductID";
        /// <summary>
        /// The table name is a join expression, so the pager's FROM part brings in b.ClassName for
        /// the field lists.
        /// </summary>
        internal const string SelectDataOrder_ProInfo = "a.OrderID desc", SelectDataTempName_ProInfo = "ProductShowInfo as a left join PInfoProductClass as b on a.ClassID=b.ClassID";
    }
}
