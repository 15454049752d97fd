/*
 * Builds Access SQL for the Oblelor_Files table and the DownClass table, and maps the results into
 * FilesInfo and DownClassInfo objects. Both file queries turn a '|'-separated list of endings into
 * an OR chain of Like conditions. One query runs the SQL directly through DbHelper, and the other
 * hands it to PagerClass for paging. Adding a DownClass row first raises the parent's SubCount and
 * saves it, then places the new row after its siblings by OrderID. Small static accessors cast an
 * object to DownClassInfo to read or set its fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Oblelor.Common;
using System.Data.Common;
using System.Data;
using System.Data.OleDb;

namespace Oblelor.AccessDataProviders
{
    public partial class DataProvider
    {
        /// <summary>
        /// Returns every Oblelor_Files row, or only rows whose FileExt ends with one of the
        /// '|'-separated endings in exts. exts must not be null, because Trim would throw; a blank
        /// or whitespace-only value skips the filter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<FilesInfo> GetFilesInfos(String exts)
        {
            List<FilesInfo> result = new List<FilesInfo>();

            StringBuilder sb = new StringBuilder();
            // "where 1 = 1" lets the optional extension filter always be appended starting with "
            // and".
            sb.AppendFormat(@"Select * from Oblelor_Files where 1 = 1 ");

            if (exts.Trim() != String.Empty)
            {
                string[] extensions = exts.Split('|');
                // "1=0" starts the OR chain, so every ending is added the same way as " OR ...".
                // An empty piece, as in "a||b", becomes Like '%' and matches every file.
                sb.Append(@" and (1=0 ");
                int i = 0;
                while (true)
                {
                    if (i >= extensions.Length)
                    {
                        String sqlText = sb.ToString();
                        // After the last ending the text ends with the space that follows the
                        // closing quote, and Substring drops that one character before the
                        // parenthesis is closed. For example, exts "jpg|png" yields "... and (1=0
                        // OR  FileExt Like '%jpg'  OR  FileExt Like '%png' ) ".
                        sb = new StringBuilder().Append(sqlText.Substring(0, sqlText.Length - 1));
                        sb.Append(@" ) ");
                        break;
                    }
                    String ext = extensions[i];
                    // Doubling single quotes keeps an ending that contains a quote inside the SQL
                    // string literal, and the leading % makes the match a suffix match.
                    sb.AppendFormat(@" OR  FileExt Like '%{0}' ", ext.Replace("'", "''"));
                    i++;
                }
            }
            // Each row is mapped in the order the reader returns it, because no ORDER BY is added
            // here.
            using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sb.ToString()))
            {
                while (dr.Read())
                {
                    result.Add(SetDataReader.SetFilesInfo(dr));
                }
            }

            return result;
        }

        /// <summary>
        /// 返回分页的对象
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<FilesInfo> GetFilesInfoByPage(int CurrentPage, int PageSize, ref int Count, String exts)
        {
            List<FilesInfo> result = new List<FilesInfo>();

            // Id serves as both the key field and the sort column passed to the pager.
            PagerClass pages = new PagerClass();
            pages.Fields = @"*";
            pages.MainField = "Id";
            pages.OrderExpression = @"Id";
            pages.PageSize = PageSize;
            pages.TableNames = @"Oblelor_Files";
            pages.CurrentPage = CurrentPage;
            // Condition starts as " 1 = 1 " so the extension filter can be appended with " and".
            pages.Condition = " 1 = 1 "; ;

            if (exts.Trim() != String.Empty)
            {
                string[] extensions = exts.Split('|');
                pages.Condition += " and (1=0 ";

                // The OR chain is built on a local copy, with the same trailing-space trim as
                // GetFilesInfos, so "jpg" gives " 1 = 1  and (1=0  or FileExt like '%jpg' ) ".
                String condition = pages.Condition;
                for (int i = 0; i < extensions.Length; i++)
                {
                    string ext = extensions[i];
                    condition += String.Format(@" or FileExt like '%{0}' ", ext.Replace("'", "''"));
                }
                pages.Condition = condition.Substring(0, condition.Length - 1) + " ) ";
            }

            using (DbDataReader dr = pages.ExecuteReader())
            {
                // Count is copied from pages.Count right after ExecuteReader and before any row is
                // read, so it is set even when the page has no rows.
                Count = pages.Count;

                while (dr.Read())
                {
                    result.Add(SetDataReader.SetFilesInfo(dr));
                }
            }
            return result;

        }

        #region DownClassInfo

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int AddDownClassInfo(DownClassInfo info)
        {
            int result = 0;

            // A ParentID of 0 marks a top-level class. Otherwise the parent is loaded, its
            // SubCount is raised by one, and it is written back before the insert runs.
            bool isTopLevel = GetDownClassParentId(info) == 0;
            if (!isTopLevel)
            {
                DownClassInfo parentInfo = GetDownClassInfoByID(GetDownClassParentId(info));
                SetDownClassSubCount(parentInfo, GetDownClassSubCount(parentInfo) + 1);
                UpdateDownClassInfo(parentInfo);
            }

            int orderId = 1;
            // The query finds the highest OrderID among rows with the same ParentID, with the
            // integer concatenated into the text. DBNull, meaning no siblings, keeps orderId at 1;
            // siblings 1, 2 and 5 give 6; a non-numeric result also gives 1.
            object maxOrder = ExecuteScalarCommand(CommandType.Text, "select max(OrderId) from DownClass where ParentId=" + GetDownClassParentId(info));
            if (maxOrder != null && maxOrder != DBNull.Value)
            {
                orderId = IsNumericValue(maxOrder) ? ToInt32Value(maxOrder) + 1 : 1;
            }

            string cmdText = @"insert into DownClass ( ParentID , OrderID , SubCount , ClassName ) values ( @ParentID,@OrderID,@SubCount,@ClassName) ";
            // The array order matches the placeholder order, since OleDb binds parameters by
            // position. SubCount is taken from info as passed rather than set to zero.
            DbParameter[] parms = {
                                    (DbParameter)MakeInParam(@"@ParentID", (DbType)OleDbType.Integer, GetDownClassParentId(info)),
                                    (DbParameter)MakeInParam(@"@OrderID", (DbType)OleDbType.Integer, orderId),
                                    (DbParameter)MakeInParam(@"@SubCount", (DbType)OleDbType.Integer, GetDownClassSubCount(info)),
                                    (DbParameter)MakeInParam(@"@ClassName", (DbType)OleDbType.VarWChar, GetDownClassName(info))
                               };

            int newClassId;
            // The id returned to the caller is the value DbHelper.ExecuteNonQuery hands back
            // through its out parameter.
            DbHelper.ExecuteNonQuery(out newClassId, CommandType.Text, cmdText, parms);
            result = newClassId;
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateDownClassInfo(DownClassInfo info)
        {
            // All four columns of the row whose ClassID matches are rewritten, with OrderID and
            // ClassID taken straight from info. AddDownClassInfo calls this to store a parent's
            // raised SubCount.
            string cmdText = @"update DownClass set ParentID=@ParentID,OrderID=@OrderID,SubCount=@SubCount,ClassName=@ClassName where ClassID=@ClassID ";

            // ClassID comes last to match the WHERE placeholder after the SET list under
            // positional binding.
            DbParameter[] parms = {
                                        (DbParameter)MakeInParam(@"@ParentID", (DbType)OleDbType.Integer, GetDownClassParentId(info)),
                                        (DbParameter)MakeInParam(@"@OrderID", (DbType)OleDbType.Integer, info.OrderID),
                                        (DbParameter)MakeInParam(@"@SubCount", (DbType)OleDbType.Integer, GetDownClassSubCount(info)),
                                        (DbParameter)MakeInParam(@"@ClassName", (DbType)OleDbType.VarWChar, GetDownClassName(info)),
                                        (DbParameter)MakeInParam(@"@ClassID", (DbType)OleDbType.Integer, info.ClassID)
                                   };

            DbHelper.ExecuteNonQuery(CommandType.Text, cmdText, parms);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetDownClassParentId(object info) { return ((DownClassInfo)info).ParentID; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetDownClassSubCount(object info) { return ((DownClassInfo)info).SubCount; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDownClassSubCount(object info, int value) { ((DownClassInfo)info).SubCount = value; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetDownClassName(object info) { return ((DownClassInfo)info).ClassName; }

        #endregion
    }
}
