/*
 * Reads, updates and deletes membership records through the shared DbHelper, turning each returned
 * row into a MembershipInfo with SetDataReader.SetMembershipInfo. Each method decodes and interns
 * its command text and parameter names from resource entries at run time. It then binds values
 * with DbHelper.MakeInParam and either runs a non-query or opens a reader. Every reader is
 * disposed in a finally block, so it is released even when mapping a row throws. Paged listing is
 * handed to PagerClass, which returns both the page's rows and the total count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Text;
using Codec;
using ResourceStrings2;

namespace Oblelor.AccessDataProviders
{
    public partial class DataProvider
    {        
        /// <summary>
        /// Sends seven values in a fixed order (user name, password, email, question, answer,
        /// creation date, user id) as one non-query. OleDb binds parameters by position, so this
        /// array order has to match the placeholders in the command text.
        /// </summary>
        public void UpdateMembershipInfo(Oblelor.Common.MembershipInfo info)
        {
            string sqlCommand = string.Intern(StringDecoder.DecodeString(ResourceStrings.DOehxFLVV(66436), 709295796));
            DbParameter[] param;
            DbParameter[] paramArray = new DbParameter[7];
            paramArray[0] = DbHelper.MakeInParam(string.Intern(StringDecoder.DecodeString(ResourceStrings.DOehxFLVV(68624), 1226656338)), (DbType)OleDbType.VarWChar, info.UserName);
            paramArray[1] = DbHelper.MakeInParam(string.Intern(StringDecoder.DecodeString(ResourceStrings.DOehxFLVV(68700), 851968294)), (DbType)OleDbType.VarWChar, info.Password);
            paramArray[2] = DbHelper.MakeInParam(string.Intern(StringDecoder.DecodeString(ResourceStrings.DOehxFLVV(68432), 1888499892)), (DbType)OleDbType.VarWChar, info.Email);
            paramArray[3] = DbHelper.MakeInParam(string.Intern(StringDecoder.DecodeString(ResourceStrings.DOehxFLVV(68484), 1564877593)), (DbType)OleDbType.VarWChar, info.PasswordQuestion);
            paramArray[4] = DbHelper.MakeInParam(string.Intern(StringDecoder.DecodeString(ResourceStrings.DOehxFLVV(68308), 407188360)), (DbType)OleDbType.VarWChar, info.PasswordAnswer);
            // CreateDate is turned into a string with a decoded format pattern before binding, so
            // the value handed to MakeInParam is text and not a DateTime.
            paramArray[5] = DbHelper.MakeInParam(string.Intern(StringDecoder.DecodeString(ResourceStrings.DOehxFLVV(68000), 724807803)), (DbType)OleDbType.DBTimeStamp, info.CreateDate.ToString(string.Intern(StringDecoder.DecodeString(ResourceStrings.DOehxFLVV(68092), 341538604))));
            // The user id goes last, after all the fields being written, following the positional
            // order above.
            paramArray[6] = DbHelper.MakeInParam(string.Intern(StringDecoder.DecodeString(ResourceStrings.DOehxFLVV(68248), 646575851)), DbType.Boolean, info.UserId);
            param = paramArray;
            DbHelper.ExecuteNonQuery(CommandType.Text, sqlCommand, param);
        }

        /// <summary>
        /// The affected-row count from ExecuteNonQuery is discarded, so deleting an id that does
        /// not exist is not reported by this method.
        /// </summary>
        public void DelMembershipInfoByUserId(int userId)
        {
            string sqlCommand = string.Intern(StringDecoder.DecodeString(ResourceStrings.DOehxFLVV(68776), 1813334356));
            DbParameter[] param;
            DbParameter[] paramArray = new DbParameter[1];
            paramArray[0] = DbHelper.MakeInParam(string.Intern(StringDecoder.DecodeString(ResourceStrings.DOehxFLVV(69212), 1953096082)), DbType.Boolean, userId);
            param = paramArray;
            DbHelper.ExecuteNonQuery(CommandType.Text, sqlCommand, param);
        }

        /// <summary>
        /// Works like the id-based delete, but the single parameter is the user name bound as a
        /// wide-character string.
        /// </summary>
        public void DelMembershipInfoByUserName(string userName)
        {
            string sqlCommand = string.Intern(StringDecoder.DecodeString(ResourceStrings.DOehxFLVV(69272), 1225677038));
            DbParameter[] param;
            DbParameter[] paramArray = new DbParameter[1];
            paramArray[0] = DbHelper.MakeInParam(string.Intern(StringDecoder.DecodeString(ResourceStrings.DOehxFLVV(69740), 629309501)), (DbType)OleDbType.VarWChar, userName);
            param = paramArray;
            DbHelper.ExecuteNonQuery(CommandType.Text, sqlCommand, param);
        }

        /// <summary>
        /// Returns null when the query yields no row. Only the first row is mapped, even if more
        /// rows match.
        /// </summary>
        public Oblelor.Common.MembershipInfo GetMembershipInfoByUserId(int userId)
        {
            Oblelor.Common.MembershipInfo info = null;
            string sqlCommand = string.Intern(StringDecoder.DecodeString(ResourceStrings.DOehxFLVV(69876), 1766019825));
            DbParameter[] paramArray = new DbParameter[1];
            paramArray[0] = DbHelper.MakeInParam(string.Intern(StringDecoder.DecodeString(ResourceStrings.DOehxFLVV(69816), 1782217290)), DbType.Boolean, userId);
            DbParameter[] param = paramArray;
            DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sqlCommand, param);
            // The finally block disposes the reader even if SetMembershipInfo throws partway
            // through a row.
            try
            {
                if (dr.Read())
                {
                    info = Oblelor.Common.SetDataReader.SetMembershipInfo(dr);
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Dispose();
                }
            }
            return info;
        }

        /// <summary>
        /// Looks up by user name the same way the id lookup does. It returns null when nothing
        /// matches and maps only the first row.
        /// </summary>
        public Oblelor.Common.MembershipInfo GetMembershipInfoByUserName(string userName)
        {
            Oblelor.Common.MembershipInfo info = null;
            string sqlCommand = string.Intern(StringDecoder.DecodeString(ResourceStrings.DOehxFLVV(70956), 583909836));
            DbParameter[] paramArray = new DbParameter[1];
            paramArray[0] = DbHelper.MakeInParam(string.Intern(StringDecoder.DecodeString(ResourceStrings.DOehxFLVV(70880), 327965603)), (DbType)OleDbType.VarWChar, userName);
            DbParameter[] param = paramArray;
            DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sqlCommand, param);
            try
            {
                if (dr.Read())
                {
                    info = Oblelor.Common.SetDataReader.SetMembershipInfo(dr);
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Dispose();
                }
            }
            return info;
        }

        /// <summary>
        /// Count is an out-style result passed by ref and holds the total reported by PagerClass,
        /// while the returned list holds only the requested page.
        /// </summary>
        public List<Oblelor.Common.MembershipInfo> GetMembershipInfoByPage(int CurrentPage, int PageSize, ref int Count)
        {
            List<Oblelor.Common.MembershipInfo> result = new List<Oblelor.Common.MembershipInfo>();
            PagerClass pagerClass = new PagerClass();
            pagerClass.CurrentPage = CurrentPage;
            pagerClass.Condition = string.Intern(StringDecoder.DecodeString(ResourceStrings.DOehxFLVV(73048), 1652636779));
            pagerClass.Fields = string.Intern(StringDecoder.DecodeString(ResourceStrings.DOehxFLVV(72140), 685820481));
            pagerClass.MainField = string.Intern(StringDecoder.DecodeString(ResourceStrings.DOehxFLVV(72776), 338316732));
            pagerClass.OrderExpression = string.Intern(StringDecoder.DecodeString(ResourceStrings.DOehxFLVV(72844), 570857540));
            pagerClass.PageSize = PageSize;
            pagerClass.TableNames = string.Intern(StringDecoder.DecodeString(ResourceStrings.DOehxFLVV(71992), 852314261));
            // The pager both runs the query and sets its Count property, so Count is read only
            // after this call.
            DbDataReader dataReader = pagerClass.ExecuteReader();
            try
            {
                // Count is assigned before any rows are read, so it is set even when the requested
                // page is empty and the returned list has no items.
                Count = pagerClass.Count;
                while (dataReader.Read())
                {
                    result.Add(Oblelor.Common.SetDataReader.SetMembershipInfo(dataReader));
                }
            }
            finally
            {
                if (dataReader != null)
                {
                    dataReader.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the SELECT from a prefix, an optional middle fragment and a suffix. For count 5,
        /// the middle fragment is formatted with 5 and inserted. For count 0, only the prefix and
        /// suffix are joined, so zero means the fragment is omitted.
        /// </summary>
        public List<Oblelor.Common.MembershipInfo> GetMembershipInfos(int count)
        {
            List<Oblelor.Common.MembershipInfo> result = new List<Oblelor.Common.MembershipInfo>();
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(string.Intern(StringDecoder.DecodeString(ResourceStrings.DOehxFLVV(74164), 1259909249)));
            if (count != 0)
            {
                stringBuilder.AppendFormat(string.Intern(StringDecoder.DecodeString(ResourceStrings.DOehxFLVV(74096), 964451924)), count);
            }
            stringBuilder.Append(string.Intern(StringDecoder.DecodeString(ResourceStrings.DOehxFLVV(73108), 1229270762)));
            // No parameters are sent here. The only caller value in the text is count, and because
            // it is an int, only digits (and possibly a minus sign) reach the command.
            DbDataReader dataReader = DbHelper.ExecuteReader(CommandType.Text, stringBuilder.ToString());
            try
            {
                // Every row is mapped and added in the order the reader returns them. If there are
                // no rows, the result is an empty list, not null.
                while (dataReader.Read())
                {
                    result.Add(Oblelor.Common.SetDataReader.SetMembershipInfo(dataReader));
                }
            }
            finally
            {
                if (dataReader != null)
                {
                    dataReader.Dispose();
                }
            }
            return result;
        }
    }
}
