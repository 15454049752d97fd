/*
 * Copies the current row of an IDataReader into SendInfo, DownClassInfo and DownShowInfo objects,
 * one static method per type. Each method looks columns up by name and casts the values directly.
 * Nullable text columns become String.Empty instead of null. The caller must already have advanced
 * the reader onto a row. The methods share no state and can be called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

namespace Oblelor.Common
{
    public partial class SetDataReader
    {
        /// <summary>
        /// 设置天发送信息对象
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SendInfo SetSendInfo(IDataReader dr)
        {
            var item = new SendInfo();

            // A direct unboxing cast throws InvalidCastException when the column is DBNull or
            // holds a type other than int, so Id must be a non-null int column.
            item.Id = (int)dr["Id"];

            // A DBNull here becomes an empty string, so callers never receive a null Content.
            if (dr["Content"] == DBNull.Value)
            {
                item.Content = String.Empty;
            }
            else
            {
                item.Content = (string)dr["Content"];
            }

            // AddDate is turned into text and parsed back with the current culture. A DBNull
            // yields "", which Convert.ToDateTime rejects with a FormatException.
            item.AddDate = Convert.ToDateTime(dr["AddDate"].ToString());

            if (dr["Title"] == DBNull.Value)
            {
                item.Title = String.Empty;
            }
            else
            {
                item.Title = (string)dr["Title"];
            }

            return item;
        }

        /// <summary>
        /// 设置下载分类信息对象
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DownClassInfo SetDownClassInfo(IDataReader dr)
        {
            var item = new DownClassInfo();

            // Unlike Title, these four integer columns have no DBNull check and must always hold
            // values.
            item.Id = (int)dr["Id"];
            item.ParentId = (int)dr["ParentId"];
            item.Depth = (int)dr["Depth"];
            item.Sort = (int)dr["Sort"];

            if (dr["Title"] == DBNull.Value)
            {
                item.Title = String.Empty;
            }
            else
            {
                item.Title = (string)dr["Title"];
            }

            item.ItemCount = (int)dr["ItemCount"];

            return item;
        }

        /// <summary>
        /// 设置下载展示信息对象
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DownShowInfo SetDownShowInfo(IDataReader dr)
        {
            var item = new DownShowInfo();

            item.Id = (int)dr["Id"];

            if (dr["Title"] == DBNull.Value)
            {
                item.Title = String.Empty;
            }
            else
            {
                item.Title = (string)dr["Title"];
            }

            item.Number = (int)dr["Number"];
            item.TypeId = (int)dr["TypeId"];

            if (dr["Remarks"] == DBNull.Value)
            {
                item.Remarks = String.Empty;
            }
            else
            {
                item.Remarks = (string)dr["Remarks"];
            }

            if (dr["Magnets"] == DBNull.Value)
            {
                item.Magnets = String.Empty;
            }
            else
            {
                item.Magnets = (string)dr["Magnets"];
            }

            // The boxed value is unboxed straight to the enum, so the stored type must match the
            // enum's underlying type. The value is not checked against the defined members.
            item.Recommend = (RecommendType)dr["Recommend"];
            item.Hits = (int)dr["Hits"];

            if (dr["NewFormat"] == DBNull.Value)
            {
                item.NewFormat = String.Empty;
            }
            else
            {
                item.NewFormat = (string)dr["NewFormat"];
            }

            if (dr["SitePath"] == DBNull.Value)
            {
                item.SitePath = String.Empty;
            }
            else
            {
                item.SitePath = (string)dr["SitePath"];
            }

            // Here AddDate is a direct cast, with no culture-dependent string round trip as in
            // SetSendInfo.
            item.AddDate = (DateTime)dr["AddDate"];

            if (dr["Reference"] == DBNull.Value)
            {
                item.Reference = String.Empty;
            }
            else
            {
                item.Reference = (string)dr["Reference"];
            }

            if (dr["Keywords"] == DBNull.Value)
            {
                item.Keywords = String.Empty;
            }
            else
            {
                item.Keywords = (string)dr["Keywords"];
            }

            // Year is the only integer column in this method that tolerates DBNull, which maps to
            // 0.
            item.Year = dr["Year"] == DBNull.Value ? 0 : (int)dr["Year"];

            return item;
        }
    }
}
