/*
 * Reads photo records from the PhotoInfo table, deletes photos by ID list and adds membership
 * users. Bulk deletion passes each ID to DelPhotoInfoByID, which looks the photo up through
 * GetPhotoInfoByID before it removes the image files and the row. The plain and paged photo
 * listings build the same file-extension filter from a '|'-separated list, and the paged one
 * leaves the page query and the total row count to PagerClass.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Text;
using Oblelor.Common;

namespace Oblelor.AccessDataProviders
{
    public partial class DataProvider
    {

        public void DelPhotoInfoByIds(string ids)
        {
            // A null ids throws here. Each ID is deleted on its own, so photos removed before a
            // failing ID stay removed.
            string[] idList = ids.Split(new char[] { ',' });
            for (int i = 0; i < idList.Length; i++)
            {
                DelPhotoInfoByID(ParseInt(idList[i]));
            }
        }

        public PhotoInfo GetPhotoInfoByID(int id)
        {
            // Stays null when no row matches, and DelPhotoInfoByID returns early on that null.
            PhotoInfo info = null;
            DbParameter[] cmdParms = new DbParameter[] { DbHelper.MakeInParam("@ID", DbType.Boolean, id) };
            string cmdText = "SELECT [ID], [PhotoName], [RealName], [FileExt], [PhotoWidth], [PhotoHeight], [PhotoSize], [AddTime] FROM [PhotoInfo] WHERE [ID]=@ID";
            using (DbDataReader reader = DbHelper.ExecuteReader(CommandType.Text, cmdText, cmdParms))
            {
                if (reader.Read())
                {
                    info = SetDataReader.SetPhotoInfo(reader);
                }
            }
            return info;
        }

        public List<PhotoInfo> GetPhotoInfos(string exts)
        {
            List<PhotoInfo> list = new List<PhotoInfo>();
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat(string.Concat(new object[] { "SELECT [ID], [PhotoName], [RealName], [FileExt], [PhotoWidth], [PhotoHeight], [PhotoSize], [AddTime] ", "FROM [PhotoInfo] WHERE 1=1 " }), new object[0]);
            // A null exts throws on Trim, and an empty or blank one lists every photo.
            if (exts.Trim() != string.Empty)
            {
                string[] extensions = exts.Split(new char[] { '|' });
                string extFilter = " AND (";
                for (int index = 0; index < extensions.Length; index++)
                {
                    string ext = extensions[index];
                    // Each extension gets a leading dot and doubled single quotes. An empty entry,
                    // as in "jpg|", matches the extension "." alone.
                    extFilter = extFilter + string.Format("[FileExt]='.{0}' OR ", ext.Replace("'", "''"));
                }
                // Cutting the last three characters drops the final "OR ". For example, "jpg|png"
                // gives " AND ([FileExt]='.jpg' OR [FileExt]='.png' )".
                extFilter = extFilter.Substring(0, extFilter.Length - 3) + ")";
                builder.Append(extFilter);
            }
            string cmdText = builder.ToString();
            using (DbDataReader reader = DbHelper.ExecuteReader(CommandType.Text, cmdText))
            {
                while (reader.Read())
                {
                    list.Add(SetDataReader.SetPhotoInfo(reader));
                }
            }
            return list;
        }


        public List<PhotoInfo> GetPhotoInfosByPage(int CurrentPage, int PageSize, ref int Count, string exts)
        {
            List<PhotoInfo> list = new List<PhotoInfo>();
            PagerClass pager = new PagerClass();
            pager.TableNames = "PhotoInfo";
            pager.Fields = "[ID], [PhotoName], [RealName], [FileExt], [PhotoWidth], [PhotoHeight], [PhotoSize], [AddTime] ";
            pager.MainField = "ID";
            // Highest IDs come first on each page.
            pager.OrderExpression = "[ID] DESC";
            pager.PageSize = PageSize;
            pager.CurrentPage = CurrentPage;
            pager.Condition = "1=1 ";
            if (exts.Trim() != string.Empty)
            {
                string[] extensions = exts.Split(new char[] { '|' });
                string extFilter = " AND (";
                for (int index = 0; index < extensions.Length; index++)
                {
                    string ext = extensions[index];
                    extFilter = extFilter + string.Format("[FileExt]='.{0}' OR ", ext.Replace("'", "''"));
                }
                extFilter = extFilter.Substring(0, extFilter.Length - 3) + ")";
                pager.Condition += extFilter;
            }
            using (DbDataReader reader = pager.ExecuteReader())
            {
                // Count is copied from the pager after ExecuteReader has opened the reader and
                // before any row is read.
                Count = pager.Count;
                while (reader.Read())
                {
                    list.Add(SetDataReader.SetPhotoInfo(reader));
                }
            }
            return list;
        }


        #region Membership
        public int AddMembershipInfo(MembershipInfo info)
        {
            // The caller's info object keeps the MD5 hash in Password after this call.
            info.Password = Public.MD5(info.Password);
            string cmdText = "sp_MembershipUsers_Add";
            // The creation time is sent as text on a 24-hour clock.
            DbParameter[] cmdParms = new DbParameter[] { DbHelper.MakeInParam("@UserName", (DbType)OleDbType.VarWChar, info.UserName), DbHelper.MakeInParam("@Password", (DbType)OleDbType.VarWChar, info.Password), DbHelper.MakeInParam("@Email", (DbType)OleDbType.VarWChar, info.Email), DbHelper.MakeInParam("@PasswordQuestion", (DbType)OleDbType.VarWChar, info.PasswordQuestion), DbHelper.MakeInParam("@PasswordAnswer", (DbType)OleDbType.VarWChar, info.PasswordAnswer), DbHelper.MakeInParam("@CreateDate", (DbType)OleDbType.DBTimeStamp, info.CreateDate.ToString("yyyy-MM-dd HH:mm:ss")) };
            // The value returned is whatever DbHelper.ExecuteNonQuery reports through its out
            // argument.
            DbHelper.ExecuteNonQuery(out int newId, CommandType.StoredProcedure, cmdText, cmdParms);
            return newId;
        }
        #endregion
    }
}
