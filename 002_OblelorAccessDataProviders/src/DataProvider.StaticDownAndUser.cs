/*
 * Builds SQL text and parameter arrays for download categories (Down_Class), download entries
 * (Down_Show), users split across User and UserOption, and user groups, then runs them through
 * DbHelper. Every table, column and parameter name, and the one stored procedure name, carries the
 * value from GetTablePrefix, so a single configured prefix names the whole schema. Write methods
 * return the affected-row count from DbHelper.ExecuteNonQuery. Read methods hand an IDataReader to
 * SetDataReader, which maps rows into DownClassInfo, DownShowInfo, UserInfo or UserGroupInfo
 * objects. The static column lists are shared with the insert and update methods, and their order
 * has to match those methods' VALUES or SET placeholders.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Oblelor.Common;
using Oblelor.Common.Config;

namespace Oblelor.AccessDataProviders
{
    public partial class DataProvider
    {
        #region 数据库操作

        #region 字段
        /// <summary>
        /// Supplies the prefix this file puts in front of every table, column and parameter name.
        /// Each read goes to SiteDataConfigs, so methods that call it inside string.Format pick up
        /// the configured value at call time.
        /// </summary>
        private static string GetTablePrefix
        {
            get { return SiteDataConfigs.GetTablePrefix; }
        }

        /// <summary>
        /// Built once, when the type's static fields are initialized, so this list and the ones
        /// below keep the prefix read at that moment. With a prefix of "p_" it becomes
        /// "p_Title,p_ParentPath,p_SubCount,p_ParentID,p_ClassName,p_Depth,p_Master", and
        /// DownClassAdd's seven VALUES placeholders follow the same order.
        /// </summary>
        private static string insert_down_class_fieldlist = string.Format(@"{0}Title,{0}ParentPath,{0}SubCount,{0}ParentID,{0}ClassName,{0}Depth,{0}Master", GetTablePrefix);
        /// <summary>
        /// Nineteen columns for DownShowAdd, in the same order as its VALUES list and ending with
        /// Recommend and UpDate, which DownShowUpdate does not set.
        /// </summary>
        private static string insert_down_show_fieldlist = string.Format(@"{0}UserID,{0}UserName,{0}Title,{0}ClassID,{0}PicUrl,{0}DownUrl,{0}Size,{0}Author,{0}SourceSite,{0}SourceUrl,{0}OperatingSystem,{0}Star,{0}Language,{0}Mode,{0}Downcount,{0}Description,{0}KeyWords,{0}Recommend,{0}UpDate",GetTablePrefix);
        /// <summary>
        /// Fifteen User columns for UserAdd. UserID is among them, so the caller supplies the
        /// user's ID and the insert does not produce one.
        /// </summary>
        private static string insert_user_fieldlist = string.Format(@"{0}UserID,{0}UserName,{0}QQ,{0}msn,{0}Gender,{0}Province,{0}City,{0}CompanyName,{0}SiteUrl,{0}CreateDate,{0}LogIP,{0}RegIP,{0}LoginDate,{0}Is_Lock,{0}GroupID",GetTablePrefix);
        private static string update_user_fieldlist = string.Format(@"{0}QQ=@{0}QQ,{0}msn=@{0}msn,{0}Gender=@{0}Gender,{0}Province=@{0}Province,{0}City=@{0}City,{0}CompanyName=@{0}CompanyName,{0}SiteUrl=@{0}SiteUrl",GetTablePrefix);
        /// <summary>
        /// SET pairs applied to the UserOption table in UserUpdate. The UserName written by that
        /// method goes here, not to the User table.
        /// </summary>
        private static string update_membershipoption_fieldlist = string.Format(@"{0}UserName=@{0}UserName,{0}PasswordQuestion=@{0}PasswordQuestion,{0}PasswordAnswer=@{0}PasswordAnswer,{0}Email=@{0}Email,{0}Password=@{0}Password",GetTablePrefix);
        /// <summary>
        /// Five group columns for UserGroupAdd. GroupID is not among them, so this code never sets
        /// a new group's ID.
        /// </summary>
        private static string insert_user_group_list = string.Format(@"{0}GroupName,{0}IsAdmin,{0}Description,{0}GroupPoint,{0}GroupType", GetTablePrefix);
        #endregion

        #region Down_Class 类操作
        /// <summary>
        /// 添加分类
        /// </summary>
        /// <param name="downClass">分类信息</param>
        /// <returns>添加成功后影响的记录数</returns>
        public static int DownClassAdd(DownClassInfo downClass)
        {
            // Format slot {0} is the prefix and {1} the shared column list, so with "p_" the table
            // becomes "p_Down_Class" and the placeholders "@p_Title" and so on.
            string sql = string.Format(@"INSERT INTO {0}Down_Class ({1}) VALUES (@{0}Title,@{0}ParentPath,@{0}SubCount,@{0}ParentID,@{0}ClassName,@{0}Depth,@{0}Master)"
                    , GetTablePrefix, insert_down_class_fieldlist);
            // Each parameter name is rebuilt with the same prefix so it matches its placeholder in
            // sql. The widths used are 50 for titles, names and Master and 200 for ParentPath.
            DbParameter[] parameters = {
                 DbHelper.MakeInParam(string.Format("@{0}Title",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, downClass.Title),
                                           DbHelper.MakeInParam(string.Format("@{0}ParentPath",GetTablePrefix), (DbType)SqlDbType.NVarChar, 200, downClass.ParentPath),
                                           DbHelper.MakeInParam(string.Format("@{0}SubCount",GetTablePrefix), (DbType)SqlDbType.Int, 4, downClass.SubCount),
                                           DbHelper.MakeInParam(string.Format("@{0}ParentID",GetTablePrefix), (DbType)SqlDbType.Int, 4, downClass.ParentID),
                                           DbHelper.MakeInParam(string.Format("@{0}ClassName",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, downClass.ClassName),
                                           DbHelper.MakeInParam(string.Format("@{0}Depth",GetTablePrefix), (DbType)SqlDbType.Int, 4, downClass.Depth),
                                           DbHelper.MakeInParam(string.Format("@{0}Master",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, downClass.MasterInfo)
            };
            // Returns the affected-row count that DbHelper reports for the single INSERT.
            return DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }
        /// <summary>
        /// 更改分类
        /// </summary>
        /// <param name="downClass">分类信息</param>
        /// <returns>更新后影响的记录数</returns>
        public static int DownClassUpdate(DownClassInfo downClass)
        {
            // Both format arguments are the prefix, so {0} and {1} resolve to the same text. All
            // seven descriptive columns, Master included, are overwritten on the row picked by
            // ClassID.
            string sql = string.Format(@"UPDATE {1}Down_Class SET {0}Title=@{0}Title,{0}ParentPath=@{0}ParentPath,{0}SubCount=@{0}SubCount,{0}ParentID=@{0}ParentID,{0}ClassName=@{0}ClassName,{0}Depth=@{0}Depth,{0}Master=@{0}Master WHERE {0}ClassID=@{0}ClassID;", GetTablePrefix,
            GetTablePrefix);
            // ClassID comes last because it feeds only the WHERE clause. This statement never
            // changes it.
            DbParameter[] parameters = {
                 DbHelper.MakeInParam(string.Format("@{0}Title",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, downClass.Title),
                 DbHelper.MakeInParam(string.Format("@{0}ParentPath",GetTablePrefix), (DbType)SqlDbType.NVarChar, 200, downClass.ParentPath),
                 DbHelper.MakeInParam(string.Format("@{0}SubCount",GetTablePrefix), (DbType)SqlDbType.Int, 4, downClass.SubCount),
                 DbHelper.MakeInParam(string.Format("@{0}ParentID",GetTablePrefix), (DbType)SqlDbType.Int, 4, downClass.ParentID),
                 DbHelper.MakeInParam(string.Format("@{0}ClassName",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, downClass.ClassName),
                 DbHelper.MakeInParam(string.Format("@{0}Depth",GetTablePrefix), (DbType)SqlDbType.Int, 4, downClass.Depth),
                 DbHelper.MakeInParam(string.Format("@{0}Master",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, downClass.MasterInfo),
                 DbHelper.MakeInParam(string.Format("@{0}ClassID",GetTablePrefix), (DbType)SqlDbType.Int, 4, downClass.ClassID)
            };
            // A result of 0 means no row had that ClassID.
            return DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }
        /// <summary>
        /// 更新分类数量
        /// </summary>
        /// <param name="subCount">数量</param>
        /// <param name="classID">类别ID</param>
        /// <returns>更新后影响的记录数</returns>
        public static int DownClassUpdate(int subCount, int classID)
        {
            // Touches only SubCount, and the caller supplies the new value; nothing here
            // increments or recounts it. For example, subCount 3 and classID 7 set class 7's
            // SubCount to 3, whatever it was before.
            string sql = string.Format(@"UPDATE {0}Down_Class SET {0}SubCount=@{0}SubCount WHERE {0}ClassID=@{0}ClassID;", GetTablePrefix);
            DbParameter[] parameters = {
                DbHelper.MakeInParam(string.Format("@{0}SubCount",GetTablePrefix), (DbType)SqlDbType.Int, 4, subCount),
                DbHelper.MakeInParam(string.Format("@{0}ClassID",GetTablePrefix), (DbType)SqlDbType.Int, 4, classID)
            };
            return DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }
        /// <summary>
        /// 删除软件分类
        /// </summary>
        /// <param name="classID">类别ID</param>
        /// <returns>删除后影响的记录数</returns>
        public static int DownClassDelete(int classID)
        {
            // The statement names only Down_Class. It does nothing itself to rows whose ParentID
            // is this classID or to Down_Show entries filed under it.
            string sql = string.Format(@"DELETE FROM {0}Down_Class WHERE {0}ClassID=@{0}ClassID;", GetTablePrefix);
            DbParameter[] parameters = { DbHelper.MakeInParam(string.Format("@{0}ClassID",GetTablePrefix), (DbType)SqlDbType.Int, 4, classID) };
            // Returns 0 when no class has that ID.
            return DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// 获取大类列表
        /// </summary>
        /// <param name="parentID">所属父分类ID</param>
        /// <returns>IList DownClassInfo</returns>
        public static IList<DownClassInfo> DownClassGetList(int parentID)
        {
            string sql;
            // The parameter is built in both branches, even though the parentID 0 query has no
            // placeholder for it.
            DbParameter[] parameters = { DbHelper.MakeInParam(string.Format("@{0}ParentID",GetTablePrefix), (DbType)SqlDbType.Int, 4, parentID) };
            // parentID 0 means "no filter". For example, parentID 5 returns only rows whose
            // ParentID is 5, but parentID 0 returns every class at every depth, not just rows
            // whose ParentID is 0.
            if (parentID != 0)
            {
                // Master is not selected here or in the other category queries, so returned
                // objects do not get it from this file.
                sql =
                    string.Format(@"SELECT {0}ClassID,{0}Title,{0}ParentPath,{0}SubCount,{0}ParentID,{0}ClassName,{0}Depth FROM {0}Down_Class WHERE {0}ParentID=@{0}ParentID;", GetTablePrefix);
            }
            else
            {
                sql = string.Format("SELECT {0}ClassID,{0}Title,{0}ParentPath,{0}SubCount,{0}ParentID,{0}ClassName,{0}Depth FROM {0}Down_Class", GetTablePrefix);
            }
            // The using block disposes the reader after SetDataReader has built the list, even
            // though the return happens inside the block.
            using (IDataReader rdr = DbHelper.ExecuteReader(CommandType.Text, sql, parameters))
            {
                // This overload gets the reader before any Read call and builds an IList from it.
                // DownClassGetModel, by contrast, calls Read first and uses the single-row
                // overload.
                return SetDataReader.SetDownClassInfo(rdr);
            }
        }

        /// <summary>
        /// Looks up categories by exact ClassName equality. Nothing here keeps names unique, so
        /// several rows can come back, mapped into a list the same way as in DownClassGetList.
        /// </summary>
        public static IList<DownClassInfo> DownClassGetListByClassName(string className)
        {
            string sql;
            // A 50-character NVarChar, the same width DownClassAdd uses for ClassName.
            DbParameter[] parameters = { DbHelper.MakeInParam(string.Format("@{0}ClassName", GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, className) };
            sql = string.Format("SELECT {0}ClassID,{0}Title,{0}ParentPath,{0}SubCount,{0}ParentID,{0}ClassName,{0}Depth FROM {0}Down_Class WHERE {0}ClassName=@{0}ClassName", GetTablePrefix);
            using (IDataReader rdr = DbHelper.ExecuteReader(CommandType.Text, sql, parameters))
            {
                return SetDataReader.SetDownClassInfo(rdr);
            }
        }
        /// <summary>
        /// 获取具体分类信息
        /// </summary>
        /// <param name="classID">类别ID</param>
        /// <returns>DownClassInfo</returns>
        public static DownClassInfo DownClassGetModel(int classID)
        {
            // Selects the same columns as the list queries, filtered by ClassID.
            string sql = string.Format("SELECT {0}ClassID,{0}Title,{0}ParentPath,{0}SubCount,{0}ParentID,{0}ClassName,{0}Depth FROM {0}Down_Class WHERE {0}ClassID=@{0}ClassID;", GetTablePrefix);
            DbParameter[] parameters = { DbHelper.MakeInParam(string.Format("@{0}ClassID",GetTablePrefix), (DbType)SqlDbType.Int, 4, classID) };
            using (IDataReader rdr = DbHelper.ExecuteReader(CommandType.Text, sql, parameters))
            {
                // Read moves to the first row. When no class has this ID the method returns null
                // rather than an object, so callers must check for null.
                if (rdr.Read())
                {
                    // Maps the current row that Read has just positioned.
                    return SetDataReader.SetDownClassInfo(rdr);
                }
                return null;
            }

        }
        #endregion
        #region Down_Show 类操作
        /// <summary>
        /// 添加下载信息
        /// </summary>
        /// <param name="downInfo">下载实体</param>
        /// <returns>添加后影响的记录数</returns>
        public static int DownShowAdd(DownShowInfo downInfo)
        {
            // {1} is the 19-column list. The VALUES placeholders span three lines but form one SQL
            // string, and their order follows insert_down_show_fieldlist.
            string sql = string.Format(@"INSERT INTO {0}Down_Show ({1}) VALUES (@{0}UserID,@{0}UserName,@{0}Title,@{0}ClassID,@{0}PicUrl,@{0}DownUrl,@{0}Size,@{0}Author,
                              @{0}SourceSite,@{0}SourceUrl,@{0}OperatingSystem,@{0}Star,@{0}Language,
                              @{0}Mode,@{0}Downcount,@{0}Description,@{0}KeyWords,@{0}Recommend,@{0}UpDate);"
                              , GetTablePrefix, insert_down_show_fieldlist);
            // Several property names differ from column names: Photo fills PicUrl, RecommendType
            // fills Recommend and UploadDate fills UpDate. PicUrl is the only VarChar parameter;
            // the other text fields are NVarChar.
            DbParameter[] parameters = {
                                           DbHelper.MakeInParam(string.Format("@{0}UserID",GetTablePrefix), (DbType)SqlDbType.Int, 4, downInfo.UserID),
                                           DbHelper.MakeInParam(string.Format("@{0}UserName",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, downInfo.UserName),
                                           DbHelper.MakeInParam(string.Format("@{0}Title",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, downInfo.Title),
                                           DbHelper.MakeInParam(string.Format("@{0}ClassID",GetTablePrefix), (DbType)SqlDbType.Int, 4, downInfo.ClassID),
                                           DbHelper.MakeInParam(string.Format("@{0}PicUrl",GetTablePrefix), (DbType)SqlDbType.VarChar, 1000, downInfo.Photo),
                                           DbHelper.MakeInParam(string.Format("@{0}DownUrl",GetTablePrefix), (DbType)SqlDbType.NVarChar, 200, downInfo.DownUrl),
                                           DbHelper.MakeInParam(string.Format("@{0}Size",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, downInfo.Size),
                                           DbHelper.MakeInParam(string.Format("@{0}Author",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, downInfo.Author),
                                           DbHelper.MakeInParam(string.Format("@{0}SourceSite",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, downInfo.SourceSite),
                                           DbHelper.MakeInParam(string.Format("@{0}SourceUrl",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, downInfo.SourceUrl),
                                           DbHelper.MakeInParam(string.Format("@{0}OperatingSystem",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, downInfo.OperatingSystem),
                                           DbHelper.MakeInParam(string.Format("@{0}Star",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, downInfo.Star),
                                           DbHelper.MakeInParam(string.Format("@{0}Language",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, downInfo.Language),
                                           DbHelper.MakeInParam(string.Format("@{0}Mode",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, downInfo.Mode),
                                           DbHelper.MakeInParam(string.Format("@{0}Downcount",GetTablePrefix), (DbType)SqlDbType.Int, 4, downInfo.DownCount),
                                           DbHelper.MakeInParam(string.Format("@{0}Description",GetTablePrefix), (DbType)SqlDbType.NVarChar, 2000, downInfo.Description),
                                           DbHelper.MakeInParam(string.Format("@{0}KeyWords",GetTablePrefix), (DbType)SqlDbType.NVarChar, 300, downInfo.KeyWords),
                                           DbHelper.MakeInParam(string.Format("@{0}Recommend",GetTablePrefix), (DbType)SqlDbType.Int, 4, downInfo.RecommendType),
                                           DbHelper.MakeInParam(string.Format("@{0}UpDate",GetTablePrefix), (DbType)SqlDbType.DateTime, 8, downInfo.UploadDate),
            };
            // Returns DbHelper's affected-row count for the INSERT.
            return DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }
        /// <summary>
        /// 更新下载信息
        /// </summary>
        /// <param name="downInfo">下载实体</param>
        /// <returns>更新后影响的记录数</returns>
        public static int DownShowUpdate(DownShowInfo downInfo)
        {
            // Sets 17 columns on the row matching ID. Recommend and UpDate are not in the SET
            // list, so an edit keeps the stored recommendation and upload date whatever downInfo
            // holds.
            string sql =
                string.Format(@"UPDATE {0}Down_Show SET {0}UserID=@{0}UserID,{0}UserName=@{0}UserName,{0}Title=@{0}Title,{0}ClassID=@{0}ClassID,
                              {0}PicUrl=@{0}PicUrl,{0}DownUrl=@{0}DownUrl,{0}Size=@{0}Size,{0}Author=@{0}Author,{0}SourceSite=@{0}SourceSite,
                              {0}SourceUrl=@{0}SourceUrl,{0}OperatingSystem=@{0}OperatingSystem,{0}Star=@{0}Star,{0}Language=@{0}Language,
                              {0}Mode=@{0}Mode,{0}Downcount=@{0}Downcount,{0}Description=@{0}Description,{0}KeyWords=@{0}KeyWords WHERE {0}ID=@{0}ID;", GetTablePrefix);

            // ID comes last and feeds only the WHERE clause. The other parameters mirror
            // DownShowAdd, minus Recommend and UpDate.
            DbParameter[] parameters = {
                                           DbHelper.MakeInParam(string.Format("@{0}UserID",GetTablePrefix), (DbType)SqlDbType.Int, 4, downInfo.UserID),
                                           DbHelper.MakeInParam(string.Format("@{0}UserName",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, downInfo.UserName),
                                           DbHelper.MakeInParam(string.Format("@{0}Title",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, downInfo.Title),
                                           DbHelper.MakeInParam(string.Format("@{0}ClassID",GetTablePrefix), (DbType)SqlDbType.Int, 4, downInfo.ClassID),
                                           DbHelper.MakeInParam(string.Format("@{0}PicUrl",GetTablePrefix), (DbType)SqlDbType.VarChar, 1000, downInfo.Photo),
                                           DbHelper.MakeInParam(string.Format("@{0}DownUrl",GetTablePrefix), (DbType)SqlDbType.NVarChar, 200, downInfo.DownUrl),
                                           DbHelper.MakeInParam(string.Format("@{0}Size",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, downInfo.Size),
                                           DbHelper.MakeInParam(string.Format("@{0}Author",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, downInfo.Author),
                                           DbHelper.MakeInParam(string.Format("@{0}SourceSite",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, downInfo.SourceSite),
                                           DbHelper.MakeInParam(string.Format("@{0}SourceUrl",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, downInfo.SourceUrl),
                                           DbHelper.MakeInParam(string.Format("@{0}OperatingSystem",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, downInfo.OperatingSystem),
                                           DbHelper.MakeInParam(string.Format("@{0}Star",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, downInfo.Star),
                                           DbHelper.MakeInParam(string.Format("@{0}Language",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, downInfo.Language),
                                           DbHelper.MakeInParam(string.Format("@{0}Mode",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, downInfo.Mode),
                                           DbHelper.MakeInParam(string.Format("@{0}Downcount",GetTablePrefix), (DbType)SqlDbType.Int, 4, downInfo.DownCount),
                                           DbHelper.MakeInParam(string.Format("@{0}Description",GetTablePrefix), (DbType)SqlDbType.NVarChar, 2000, downInfo.Description),
                                           DbHelper.MakeInParam(string.Format("@{0}KeyWords",GetTablePrefix), (DbType)SqlDbType.NVarChar, 300, downInfo.KeyWords),
                                           DbHelper.MakeInParam(string.Format("@{0}ID",GetTablePrefix), (DbType)SqlDbType.Int, 4, downInfo.ID),
            };

            // A result of 0 means no entry had that ID.
            return DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }
        /// <summary>
        /// 查看下载信息
        /// </summary>
        /// <param name="id">下载ID</param>
        /// <returns>DownShowInfo</returns>
        public static DownShowInfo DownShowView(int id)
        {
            DbParameter[] parameters = { DbHelper.MakeInParam(string.Format("@{0}ID",GetTablePrefix), (DbType)SqlDbType.Int, 4, id) };
            // Calls a stored procedure named with the prefix, e.g. "p_Down_ShowView", instead of
            // inline SQL, with the ID as its only parameter. The columns it returns are defined in
            // the database and must suit SetDataReader.SetDownShowInfo.
            using (IDataReader rdr = DbHelper.ExecuteReader(CommandType.StoredProcedure, string.Format("{0}Down_ShowView", GetTablePrefix), parameters))
            {
                // Returns null when the procedure yields no row. Otherwise the first row is
                // mapped.
                if (rdr.Read())
                {
                    return SetDataReader.SetDownShowInfo(rdr);
                }
                return null;
            }
        }

        /// <summary>
        /// 获取下载数量
        /// </summary>
        /// <returns>下载数量</returns>
        public static int DownShowGetCount()
        {
            // Counts every Down_Show row, with no filter by category or user.
            string sql = string.Format(@"SELECT COUNT(*) FROM {0}Down_Show", GetTablePrefix);
            // The (int) cast unboxes the scalar, so it only succeeds when DbHelper returns the
            // count as a boxed 32-bit integer.
            return (int)DbHelper.ExecuteScalar(CommandType.Text, sql);
        }
        #endregion
        #region User 用户操作
        /// <summary>
        /// 添加会员
        /// </summary>
        /// <param name="userinfo">实体userinfo</param>
        /// <returns>添加后影响的记录数</returns>
        public static int UserAdd(UserInfo userinfo)
        {
            // Runs two statements in one command: an INSERT of the User row, then an UPDATE that
            // writes the password question, answer, email and password to the UserOption row with
            // the same UserID. The UPDATE does not create a UserOption row, so one must already
            // exist for that UserID or those four values are not stored. Slot {0} is the column
            // list; {1} and {2} are both the prefix.
            string sql = string.Format(@"INSERT INTO {1}User ({0}) VALUES (@{2}UserID,@{2}UserName,@{2}QQ,@{2}msn,@{2}Gender,@{2}Province,@{2}City,@{2}CompanyName,@{2}SiteUrl,@{2}CreateDate,
                                                   @{2}LogIP,@{2}RegIP,@{2}LoginDate,@{2}Is_Lock,@{2}GroupID); 
                                                        UPDATE {1}UserOption SET {2}PasswordQuestion=@{2}PasswordQuestion,{2}PasswordAnswer=@{2}PasswordAnswer,{2}Email=@{2}Email,{2}Password=@{2}Password WHERE {2}UserID=@{2}UserID;"
                , insert_user_fieldlist, GetTablePrefix, GetTablePrefix);
            // One array serves both statements. @UserID appears in the INSERT values and in the
            // UPDATE's WHERE clause, and IsLock is sent as a one-byte TinyInt.
            DbParameter[] parameters = { 
                                           DbHelper.MakeInParam(string.Format("@{0}UserID",GetTablePrefix), (DbType)SqlDbType.Int, 4, userinfo.UserID),
                                           DbHelper.MakeInParam(string.Format("@{0}UserName",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, userinfo.UserName),
                                           DbHelper.MakeInParam(string.Format("@{0}QQ",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, userinfo.QQ),
                                           DbHelper.MakeInParam(string.Format("@{0}msn",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, userinfo.Msn),
                                           DbHelper.MakeInParam(string.Format("@{0}Gender",GetTablePrefix), (DbType)SqlDbType.Int, 4, userinfo.Gender),
                                           DbHelper.MakeInParam(string.Format("@{0}Province",GetTablePrefix), (DbType)SqlDbType.NVarChar, 200, userinfo.Province),
                                           DbHelper.MakeInParam(string.Format("@{0}City",GetTablePrefix), (DbType)SqlDbType.NVarChar, 200, userinfo.City),
                                           DbHelper.MakeInParam(string.Format("@{0}CompanyName",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, userinfo.CompanyName),
                                           DbHelper.MakeInParam(string.Format("@{0}SiteUrl",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, userinfo.SiteUrl),
                                           DbHelper.MakeInParam(string.Format("@{0}CreateDate",GetTablePrefix), (DbType)SqlDbType.DateTime, 8, userinfo.CreateDate),
                                           DbHelper.MakeInParam(string.Format("@{0}LogIP",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, userinfo.LogIP),
                                           DbHelper.MakeInParam(string.Format("@{0}RegIP",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, userinfo.RegIP),                                           
                                           DbHelper.MakeInParam(string.Format("@{0}LoginDate",GetTablePrefix), (DbType)SqlDbType.DateTime, 8, userinfo.LoginDate),
                                           DbHelper.MakeInParam(string.Format("@{0}Is_Lock",GetTablePrefix), (DbType)SqlDbType.TinyInt, 1, userinfo.IsLock),
                                           DbHelper.MakeInParam(string.Format("@{0}GroupID",GetTablePrefix), (DbType)SqlDbType.Int, 4, userinfo.GroupID),
                                           DbHelper.MakeInParam(string.Format("@{0}PasswordQuestion",GetTablePrefix), (DbType)SqlDbType.NVarChar, 200, userinfo.PasswordQuestion),
                                           DbHelper.MakeInParam(string.Format("@{0}PasswordAnswer",GetTablePrefix), (DbType)SqlDbType.NVarChar, 200, userinfo.PasswordAnswer),
                                           DbHelper.MakeInParam(string.Format("@{0}Email",GetTablePrefix), (DbType)SqlDbType.NVarChar, 200, userinfo.Email),
                                           DbHelper.MakeInParam(string.Format("@{0}Password",GetTablePrefix), (DbType)SqlDbType.NVarChar, 200, userinfo.Password)
            };
            // The result is DbHelper's affected-row count for the whole two-statement command, not
            // for the insert alone.
            return DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);

        }
        #endregion
        #region 获取用户
        /// <summary>
        /// 获取用户
        /// </summary>
        /// <param name="userid">用户ID</param>
        public static UserInfo GetUserInfoByUserId(int userid)
        {
            // Inner joins User to UserOption on UserID and to User_Group on GroupID, so a user
            // missing either matching row produces no result row. Top 1 keeps at most one row.
            string strSql = string.Format(@"SELECT Top 1 {0}User.{0}UserID,{0}User.{0}UserName,{0}User.{0}QQ,{0}User.{0}msn,{0}User.{0}Gender,{0}User.{0}Province,
                                  {0}User.{0}City,{0}User.{0}CompanyName,{0}User.{0}SiteUrl,{0}User.{0}CreateDate,{0}User.{0}LogIP,{0}User.{0}RegIP,
                                 {0}User.{0}LoginDate,{0}User.{0}Is_Lock,{0}UserOption.{0}PasswordQuestion,{0}UserOption.{0}PasswordAnswer,
                                {0}UserOption.{0}Email,{0}UserOption.{0}Password,{0}User_Group.{0}GroupID,{0}User_Group.{0}GroupName,{0}User_Group.{0}Description,
                                {0}User_Group.{0}GroupType,{0}User_Group.{0}GroupPoint,{0}User_Group.{0}GroupName,{0}User_Group.{0}IsAdmin FROM
                                {0}User  INNER JOIN {0}UserOption ON {0}User.{0}UserID = {0}UserOption.{0}UserID
                                INNER JOIN {0}User_Group ON {0}User.{0}GroupID = {0}User_Group.{0}GroupID WHERE ({0}User.{0}UserID = @{0}UserID)", GetTablePrefix);
            DbParameter[] parameters = { DbHelper.MakeInParam(string.Format("@{0}UserID",GetTablePrefix), (DbType)SqlDbType.Int, 4, userid) };
            // The reader is handed on before any Read call, so SetUserInfo does the positioning
            // itself.
            IDataReader rdr = DbHelper.ExecuteReader(CommandType.Text, strSql, parameters);
            return SetDataReader.SetUserInfo(rdr);
        }
        #endregion
        #region 更改会员状态
        /// <summary>
        /// 更改会员状态
        /// </summary>
        /// <param name="isLock">是否锁定</param>
        /// <param name="userID">用户ID</param>
        public static int UserUpdate(bool isLock, int userID)
        {
            // Only Is_Lock changes. The bool travels in a TinyInt parameter: isLock true for
            // userID 12 marks user 12 locked, and an unknown userID affects 0 rows.
            string sql = string.Format(@"Update {0}User set {0}Is_Lock=@{0}Is_Lock WHERE ({0}User.{0}UserID = @{0}UserID)", GetTablePrefix);
            DbParameter[] parameters = {
                                           DbHelper.MakeInParam(string.Format("@{0}Is_Lock",GetTablePrefix), (DbType)SqlDbType.TinyInt, 1, isLock),
                                           DbHelper.MakeInParam(string.Format("@{0}UserID",GetTablePrefix), (DbType)SqlDbType.Int, 4, userID)
            };
            return DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }
        #endregion
        #region 更改用户资料
        /// <summary>
        /// 更改会员个人详细信息
        /// </summary>
        /// <param name="userinfo">实体userinfo</param>
        /// <returns>更改后影响的记录数</returns>
        public static int UserUpdate(UserInfo userinfo)
        {
            // Two UPDATE statements share the @UserID placeholder: the first writes profile fields
            // to User, the second writes UserName and the credential fields to UserOption. Every
            // value comes from userinfo, so whatever it carries overwrites the stored data,
            // Password included. Slot {0} is update_user_fieldlist, {1} the prefix and {2}
            // update_membershipoption_fieldlist.
            string sql = string.Format(@"Update {1}User SET {0} WHERE ({1}User.{1}UserID = @{1}UserID);
            Update {1}UserOption SET {2} WHERE ({1}UserOption.{1}UserID = @{1}UserID);", update_user_fieldlist, GetTablePrefix, update_membershipoption_fieldlist);
            // Twelve value parameters plus UserID. Each name must match a placeholder in the two
            // field lists, and UserID is given once although both WHERE clauses use it.
            DbParameter[] parameters = { 
                                           DbHelper.MakeInParam(string.Format("@{0}QQ",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, userinfo.QQ),
                                           DbHelper.MakeInParam(string.Format("@{0}msn",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, userinfo.Msn),
                                           DbHelper.MakeInParam(string.Format("@{0}Gender",GetTablePrefix), (DbType)SqlDbType.Int, 4, userinfo.Gender),
                                           DbHelper.MakeInParam(string.Format("@{0}Province",GetTablePrefix), (DbType)SqlDbType.NVarChar, 200, userinfo.Province),
                                           DbHelper.MakeInParam(string.Format("@{0}City",GetTablePrefix), (DbType)SqlDbType.NVarChar, 200, userinfo.City),
                                           DbHelper.MakeInParam(string.Format("@{0}CompanyName",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, userinfo.CompanyName),
                                           DbHelper.MakeInParam(string.Format("@{0}SiteUrl",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, userinfo.SiteUrl),
                                           DbHelper.MakeInParam(string.Format("@{0}UserName",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, userinfo.UserName),
                                           DbHelper.MakeInParam(string.Format("@{0}PasswordQuestion",GetTablePrefix), (DbType)SqlDbType.NVarChar, 200, userinfo.PasswordQuestion),
                                           DbHelper.MakeInParam(string.Format("@{0}PasswordAnswer",GetTablePrefix), (DbType)SqlDbType.NVarChar, 200, userinfo.PasswordAnswer),
                                           DbHelper.MakeInParam(string.Format("@{0}Email",GetTablePrefix), (DbType)SqlDbType.NVarChar, 200, userinfo.Email),
                                           DbHelper.MakeInParam(string.Format("@{0}Password",GetTablePrefix), (DbType)SqlDbType.NVarChar, 200, userinfo.Password),
            DbHelper.MakeInParam(string.Format("@{0}UserID",GetTablePrefix), (DbType)SqlDbType.Int, 4, userinfo.UserID) };
            // The count covers both UPDATE statements together, as DbHelper reports it.
            return DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }
        #endregion

        #region 添加用户组
        /// <summary>
        /// 添加用户组
        /// </summary>
        /// <param name="usergroupinfo">对象</param>
        public static int UserGroupAdd(UserGroupInfo usergroupinfo)
        {
            // {0} is the prefix for the table and placeholders; {1} is the five-column list, whose
            // order the VALUES list follows.
            string sql = string.Format(@"INSERT INTO {0}User_Group ({1}) VALUES (@{0}GroupName,@{0}IsAdmin,@{0}Description,@{0}GroupPoint,@{0}GroupType);", GetTablePrefix
                , insert_user_group_list);
            // IsAdmin and GroupType are sent as one-byte TinyInt values and GroupPoint as an Int.
            DbParameter[] parameters = {
                                           DbHelper.MakeInParam(string.Format("@{0}GroupName",GetTablePrefix), (DbType)SqlDbType.NVarChar, 50, usergroupinfo.GroupName),
                                           DbHelper.MakeInParam(string.Format("@{0}IsAdmin",GetTablePrefix), (DbType)SqlDbType.TinyInt, 1, usergroupinfo.IsAdmin),
            DbHelper.MakeInParam(string.Format("@{0}Description",GetTablePrefix), (DbType)SqlDbType.NVarChar, 200, usergroupinfo.Description),
                                           DbHelper.MakeInParam(string.Format("@{0}GroupPoint",GetTablePrefix), (DbType)SqlDbType.Int, 4, usergroupinfo.GroupPoint),
                                           DbHelper.MakeInParam(string.Format("@{0}GroupType",GetTablePrefix), (DbType)SqlDbType.TinyInt, 1, usergroupinfo.GroupType)
            };
            // Returns the affected-row count for the insert.
            return DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }
        #endregion
        #region 获取用户组列表
        /// <summary>
        /// 获取用户组列表
        /// </summary>
        /// <returns>IList</returns>
        public static IList<UserGroupInfo> UserGroupGetList()
        {
            // There is no WHERE clause, so every group comes back, ordered by ascending GroupID.
            string strSql =
                string.Format(
                    "SELECT {0}GroupID,{0}GroupName,{0}IsAdmin,{0}Description,{0}GroupPoint,{0}GroupType FROM {0}User_Group ORDER BY {0}GroupID",
                    GetTablePrefix);
            // This ExecuteReader call passes no parameter array because the query has no
            // placeholders.
            using (IDataReader rdr = DbHelper.ExecuteReader(CommandType.Text, strSql))
            {

                // Maps all rows into a list, as DownClassGetList does. The using block disposes
                // the reader once the list has been built.
                return SetDataReader.SetUserGroupInfo(rdr);
            }
        }
        #endregion
    }
}
#endregion
