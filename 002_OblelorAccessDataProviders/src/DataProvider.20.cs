using System.Collections.Generic;
using Oblelor.Common;
using System;
using System.Data;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace Oblelor.AccessDataProviders
{
    /// <summary>
    /// Reads DownShowInfo rows; results come newest downid first, except the id-list page, which
    /// ranks rows by a hits-weighted expression.
    /// </summary>
    public partial class DataProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DownShowInfo GetDownShowInfoByTop()
        {
            DownShowInfo info = null;

            // The highest downid counts as newest; an empty table gives null.
            string strSql = "SELECT top 1 * from " + DownShowInfo.TableName + " order by downid desc";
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
            List<DownShowInfo> list = new List<DownShowInfo>();
            strSql = "SELECT * from " + DownShowInfo.TableName + " where (siteclassid = @siteclassid or siteclassid2 = @siteclassid or siteclassid3 = @siteclassid or siteclassid4 = @siteclassid) order by downid desc";
            InParams = new DbParameter[1];
            InParams[0] = DbHelper.MakeInParam("@siteclassid", DbType.Boolean, classID);
            using (DbDataReader reader = DbHelper.ExecuteReader(System.Data.CommandType.Text, strSql, InParams))
            {
                // No matching rows gives an empty list, never null.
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
            pager.Condition = string.Empty;
            // Single quotes are doubled because the title is spliced into a quoted SQL literal; a
            // null title leaves '%%', which matches any non-null title.
            string safeTitle = downTitle == null ? null : downTitle.Replace("'", "''");
            pager.Condition += " and title like '%" + safeTitle + "%'";
            // All adds no filter; other values are compared by their integer value.
            if (rType != RecommendType.All)
            {
                pager.Condition += " AND isRecommend=" + (int)rType + "";
            }
            // Zero means every category; otherwise a row matches if any of its four category
            // columns equals classID.
            if (classID != 0)
            {
                pager.Condition += " and (siteclassid=" + classID + " or siteclassid2=" + classID + " or siteclassid3=" + classID + " or siteclassid4=" + classID + ")";
            }
            pager.Fields = " * FROM [" + DownShowInfo.TableName + "]";
            pager.MainField = DownShowInfo.TableName + ".*";
            pager.OrderExpression = DownShowInfo.TableName + ".downid Desc";
            pager.PageSize = PageSize;
            pager.TableNames = DownShowInfo.TableName;

            using (DbDataReader reader = pager.ExecuteReader())
            {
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
            string temp;
            List<DownShowInfo> list = new List<DownShowInfo>();

            PagerClass pager = new PagerClass();
            pager.CurrentPage = CurrentPage;
            pager.Condition = string.Empty;
            if (rType != RecommendType.All)
            {
                pager.Condition += string.Format(" and isRecommend = {0}", (int)rType);
            }
            // A null list also enters this branch; the ?? below turns it into one empty piece.
            if (classIDs != string.Empty)
            {
                List<string> ids = new List<string>();
                // Each piece is parsed as an int and written back, so only numbers reach the IN
                // list; blank or non-numeric pieces are dropped.
                foreach (string id in (classIDs ?? string.Empty).Split(','))
                {
                    int value;
                    if (int.TryParse(id.Trim(), out value))
                    {
                        ids.Add(value.ToString());
                    }
                }
                pager.Condition += string.Format(" and downid in ({0}) ", string.Join(",", ids));
            }

            // Zero means no TOP clause; for example 5 gives "Top 5 * FROM" plus the table name.
            if (showCount != 0)
            {
                temp = "Top " + showCount;
            }
            else
            {
                temp = "";
            }

            pager.Fields = string.Format("{0} * FROM " + DownShowInfo.TableName, temp);
            pager.MainField = DownShowInfo.TableName + ".*";
            // Rows with hits above zero use the first branch; the rest rank by downid alone, less
            // a fixed amount.
            pager.OrderExpression = "(case when hits>0 then (((cast(downid as decimal)*cast(0.005555 as decimal))-(cast(10800 as decimal)/cast(hits-0.5 as decimal)))*8) else ((cast(downid as decimal)*cast(0.005555 as decimal))-(cast(10801 as decimal)*cast(0.5 as decimal))) end) Desc";
            pager.PageSize = PageSize;
            pager.TableNames = DownShowInfo.TableName;

            using (DbDataReader reader = pager.ExecuteReader())
            {
                Count = pager.Count;
                while (reader.Read())
                {
                    list.Add(SetDataReader.SetDownShowInfo(reader));
                }
            }

            return list;
        }
    }
}
