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
            string[] strArray = ids.Split(new char[] { ',' });
            for (int i = 0; i < strArray.Length; i++)
            {
                DelPhotoInfoByID(ParseInt(strArray[i]));
            }
        }

        public PhotoInfo GetPhotoInfoByID(int id)
        {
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
            if (exts.Trim() != string.Empty)
            {
                string[] strArray = exts.Split(new char[] { '|' });
                string str = " AND (";
                for (int index = 0; index < strArray.Length; index++)
                {
                    string str2 = strArray[index];
                    str = str + string.Format("[FileExt]='.{0}' OR ", str2.Replace("'", "''"));
                }
                str = str.Substring(0, str.Length - 3) + ")";
                builder.Append(str);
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
            PagerClass class2 = new PagerClass();
            class2.TableNames = "PhotoInfo";
            class2.Fields = "[ID], [PhotoName], [RealName], [FileExt], [PhotoWidth], [PhotoHeight], [PhotoSize], [AddTime] ";
            class2.MainField = "ID";
            class2.OrderExpression = "[ID] DESC";
            class2.PageSize = PageSize;
            class2.CurrentPage = CurrentPage;
            class2.Condition = "1=1 ";
            if (exts.Trim() != string.Empty)
            {
                string[] strArray = exts.Split(new char[] { '|' });
                string str = " AND (";
                for (int index = 0; index < strArray.Length; index++)
                {
                    string str2 = strArray[index];
                    str = str + string.Format("[FileExt]='.{0}' OR ", str2.Replace("'", "''"));
                }
                str = str.Substring(0, str.Length - 3) + ")";
                class2.Condition += str;
            }
            using (DbDataReader reader = class2.ExecuteReader())
            {
                Count = class2.Count;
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
            info.Password = Public.MD5(info.Password);
            string cmdText = "sp_MembershipUsers_Add";
            DbParameter[] cmdParms = new DbParameter[] { DbHelper.MakeInParam("@UserName", (DbType)OleDbType.VarWChar, info.UserName), DbHelper.MakeInParam("@Password", (DbType)OleDbType.VarWChar, info.Password), DbHelper.MakeInParam("@Email", (DbType)OleDbType.VarWChar, info.Email), DbHelper.MakeInParam("@PasswordQuestion", (DbType)OleDbType.VarWChar, info.PasswordQuestion), DbHelper.MakeInParam("@PasswordAnswer", (DbType)OleDbType.VarWChar, info.PasswordAnswer), DbHelper.MakeInParam("@CreateDate", (DbType)OleDbType.DBTimeStamp, info.CreateDate.ToString("yyyy-MM-dd HH:mm:ss")) };
            DbHelper.ExecuteNonQuery(out int num, CommandType.Text, cmdText, cmdParms);
            return num;
        }
        #endregion
    }
}
