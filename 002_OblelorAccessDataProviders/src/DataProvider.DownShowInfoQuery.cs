/*
 * Loads DownShowInfo records and turns each row into an object through
 * SetDataReader.SetDownShowInfo. The single-row and by-category reads run fixed SQL through
 * DbHelper. The two paged reads instead fill a PagerClass with a condition, field list, key
 * column, ordering, page size and table name before calling its ExecuteReader. Both paged methods
 * return only the current page's rows and pass the pager's total back through the ref Count
 * argument. Each reader sits in a using block and is disposed once its rows are copied out.
 */
using System.Collections.Generic;
using Oblelor.Common;
using System;
using System.Data;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace Oblelor.AccessDataProviders
{
    /// <summary>
    /// Reads DownShowInfo rows; results come newest ID first, except the class-list page, which
    /// ranks rows by a [Count]-weighted expression.
    /// </summary>
    public partial class DataProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DownShowInfo GetDownShowInfoByTop()
        {
            // Stays null unless the query yields a row.
            DownShowInfo info = null;

            // The highest ID counts as newest; an empty table gives null.
            string strSql = "SELECT top 1 * from DownShowInfo order by ID desc";
            using (DbDataReader reader = (DbDataReader)DbHelper.ExecuteReader(System.Data.CommandType.Text, strSql))
            {
                if (reader.Read())
                {
                    info = SetDataReader.SetDownShowInfo(reader);
                }
            }

            return info;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<DownShowInfo> GetDownShowInfosByClassID(int classID)
        {
            string strSql;
            DbParameter[] InParams;
            // A category with no rows gives an empty list, not null.
            List<DownShowInfo> list = new List<DownShowInfo>();
            strSql = "SELECT * from DownShowInfo where (ClassID = @ClassID) order by ID desc";
            InParams = new DbParameter[1];
            // The class ID is passed as a parameter rather than being joined into the SQL text.
            InParams[0] = DbHelper.MakeInParam("@ClassID", DbType.Boolean, classID);
            using (DbDataReader reader = DbHelper.ExecuteReader(System.Data.CommandType.Text, strSql, InParams))
            {
                while (reader.Read())
                {
                    list.Add(SetDataReader.SetDownShowInfo(reader));
                }
            }
            return list;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<DownShowInfo> GetDownShowInfosByPage(int CurrentPage, int PageSize, ref int Count, int classID, RecommendType rType, string downTitle)
        {
            List<DownShowInfo> list = new List<DownShowInfo>();

            PagerClass pager = new PagerClass();
            pager.CurrentPage = CurrentPage;
            // Starting with 1=1 lets every filter below be appended with a leading "and", whether
            // or not an earlier filter was added.
            pager.Condition = " 1=1 ";
            // Doubling single quotes keeps the title inside the quoted literal, so O'Neil becomes
            // O''Neil. A null title puts nothing between the wildcards, giving like '%%'.
            string safeTitle = downTitle == null ? null : downTitle.Replace("'", "''");
            pager.Condition += " and Title like '%" + safeTitle + "%'";
            // RecommendType.All adds no filter; any other value is compared by its integer value.
            if (rType != RecommendType.All)
            {
                pager.Condition += " AND RecommendType=" + (int)rType + "";
            }
            // Zero means every category; otherwise a row matches if its category equals classID.
            if (classID != 0)
            {
                pager.Condition += " and (ClassID=" + classID + ")";
            }
            pager.Fields = " * ";
            pager.MainField = "ID";
            pager.OrderExpression = "ID Desc";
            pager.PageSize = PageSize;
            pager.TableNames = "DownShowInfo";

            using (DbDataReader reader = pager.ExecuteReader())
            {
                // Count is read from the pager after ExecuteReader has run, so the caller gets the
                // pager's total along with this page's rows.
                Count = pager.Count;
                while (reader.Read())
                {
                    list.Add(SetDataReader.SetDownShowInfo(reader));
                }
            }
            return list;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<DownShowInfo> GetDownShowInfosByPage(int CurrentPage, int PageSize, ref int Count, int showCount, string classIDs, RecommendType rType)
        {
            string topClause;
            List<DownShowInfo> list = new List<DownShowInfo>();

            PagerClass pager = new PagerClass();
            pager.CurrentPage = CurrentPage;
            pager.Condition = " 1=1 ";
            if (rType != RecommendType.All)
            {
                pager.Condition += string.Format(" and RecommendType = {0}", (int)rType);
            }
            // For example, "3, x ,7" is split on commas and each entry is trimmed. Entries that
            // don't parse as integers are dropped, giving " and ClassID in (3,7) ". Only
            // re-formatted numbers reach the SQL.
            if (classIDs != string.Empty)
            {
                List<string> ids = new List<string>();
                foreach (string id in (classIDs ?? string.Empty).Split(','))
                {
                    int value;
                    if (int.TryParse(id.Trim(), out value))
                    {
                        ids.Add(value.ToString());
                    }
                }
                pager.Condition += string.Format(" and ClassID in ({0}) ", string.Join(",", ids));
            }

            // Zero means no TOP clause; for example 5 gives "Top 5 *".
            if (showCount != 0)
            {
                topClause = "Top " + showCount;
            }
            else
            {
                topClause = "";
            }

            // With no TOP clause the field list is just " *".
            pager.Fields = string.Format("{0} *", topClause);
            pager.MainField = "ID";
            // Rows with [Count] above zero use the first branch; the rest rank by ID alone, less
            // a fixed amount.
            pager.OrderExpression = "(case when [Count]>0 then (((cast(ID as decimal)*cast(0.005555 as decimal))-(cast(10800 as decimal)/cast([Count]-0.5 as decimal)))*8) else ((cast(ID as decimal)*cast(0.005555 as decimal))-(cast(10801 as decimal)*cast(0.5 as decimal))) end) Desc";
            pager.PageSize = PageSize;
            pager.TableNames = "DownShowInfo";

            using (DbDataReader reader = pager.ExecuteReader())
            {
                // As in the other paged read, the total is taken from the pager before the rows
                // are copied.
                Count = pager.Count;
                while (reader.Read())
                {
                    // Rows are added in the order the pager returns them, so the case-expression
                    // ranking is kept in the list.
                    list.Add(SetDataReader.SetDownShowInfo(reader));
                }
            }

            return list;
        }
    }
}
