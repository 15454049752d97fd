/*
 * Reads text styles from the TextStyle table, and adds, updates and deletes rows of the PhotoInfo
 * table, all through DbHelper. Reader rows are turned into TextStyleInfo objects by SetDataReader.
 * Each method runs one SQL statement whose ? placeholders are filled from its own parameter array.
 * Deleting a photo also removes its image files from the big and small photo folders named in the
 * site base configuration, so that method needs a live web request through HttpContext.Current.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using Oblelor.Common;
using Oblelor.Common.Config;

namespace Oblelor.AccessDataProviders
{
    #region DataProvider
    /// <summary>
    /// This class provides access to the underlying Microsoft Access database file.
    /// </summary>
    public partial class DataProvider
    {
        #region 获取文本样式

        /// <summary>
        /// 获取文本样式
        /// </summary>
        public TextStyleInfo GetTextStyleInfoByID(int styleID)
        {
            // Stays null when no row matches styleID; if several rows match, only the first is
            // read.
            TextStyleInfo info = null;
            string sqlCommand = @"select * from [TextStyle] where [StyleID] = ?";
            DbParameter[] parameters = new DbParameter[1];
            parameters[0] = DbHelper.MakeInParam("@StyleID", DbType.Boolean, styleID);
            using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sqlCommand, parameters))
            {
                if (dr.Read())
                {
                    info = SetDataReader.SetTextStyleInfo(dr);
                }
            }
            return info;
        }


        /// <summary>
        /// 获取文本样式列表
        /// </summary>
        public List<TextStyleInfo> GetTextStyleInfos()
        {
            // Starts empty, so a table with no rows gives an empty list rather than null.
            List<TextStyleInfo> list = new List<TextStyleInfo>();
            StringBuilder sqlCommand = new StringBuilder();
            // Sorted ascending by LevelNumber, so callers get the styles in level order.
            sqlCommand.AppendFormat(@"select * from [TextStyle] order by [LevelNumber] asc");
            using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sqlCommand.ToString()))
            {
                while (dr.Read())
                {
                    list.Add(SetDataReader.SetTextStyleInfo(dr));
                }
            }
            return list;
        }

        #endregion


        #region 照片管理

        /// <summary>
        /// 添加照片
        /// </summary>
        public void AddPhotoInfo(PhotoInfo info)
        {
            // The ? placeholders are bound by position, so parameters[0] to [6] must stay in the
            // same order as the column list; the @ names play no part in the match.
            string sqlCommand = @"INSERT INTO [PhotoInfo] ([PhotoName],[RealName],[FileExt],[PhotoWidth],[PhotoHeight],[PhotoSize],[AddTime]) VALUES (?,?,?,?,?,?,?)";
            DbParameter[] parameters = new DbParameter[7];
            parameters[0] = DbHelper.MakeInParam("@AlbumID", (DbType)202, info.PhotoName);
            parameters[1] = DbHelper.MakeInParam("@Thumbnail", (DbType)202, info.RealName);
            parameters[2] = DbHelper.MakeInParam("@Picture", (DbType)202, info.FileExt);
            parameters[3] = DbHelper.MakeInParam("@DisplayMode", DbType.Boolean, info.PhotoWidth);
            parameters[4] = DbHelper.MakeInParam("@CreationTime", DbType.Boolean, info.PhotoHeight);
            parameters[5] = DbHelper.MakeInParam("@CreatorID", DbType.Boolean, info.PhotoSize);
            // AddTime is sent as text in year-month-day form with a 24-hour clock, not as a
            // DateTime value.
            parameters[6] = DbHelper.MakeInParam("@ModifiedTime", (DbType)135, info.AddTime.ToString("yyyy-MM-dd HH:mm:ss"));
            DbHelper.ExecuteNonQuery(CommandType.Text, sqlCommand, parameters);
        }

        /// <summary>
        /// 更新照片
        /// </summary>
        public void UpdatePhotoInfo(PhotoInfo info)
        {
            string sqlCommand = @"update [PhotoInfo] set [PhotoName] = ?,[RealName] = ?,[FileExt] = ?,[PhotoWidth] = ?,[PhotoHeight] = ?,[PhotoSize] = ?,[AddTime] = ? WHERE [ID] = ?";
            DbParameter[] parameters = new DbParameter[8];

            parameters[0] = DbHelper.MakeInParam("@AlbumID", (DbType)202, info.PhotoName);
            parameters[1] = DbHelper.MakeInParam("@Thumbnail", (DbType)202, info.RealName);
            parameters[2] = DbHelper.MakeInParam("@Picture", (DbType)202, info.FileExt);
            parameters[3] = DbHelper.MakeInParam("@DisplayMode", DbType.Boolean, info.PhotoWidth);
            parameters[4] = DbHelper.MakeInParam("@CreationTime", DbType.Boolean, info.PhotoHeight);
            parameters[5] = DbHelper.MakeInParam("@CreatorID", DbType.Boolean, info.PhotoSize);
            parameters[6] = DbHelper.MakeInParam("@ModifiedTime", (DbType)135, info.AddTime.ToString("yyyy-MM-dd HH:mm:ss"));
            // This parameter fills the WHERE [ID] = ? placeholder and must stay last; an ID with
            // no row updates nothing and raises no error.
            parameters[7] = DbHelper.MakeInParam("@PhotoID", DbType.Boolean, info.PhotoID);
            DbHelper.ExecuteNonQuery(CommandType.Text, sqlCommand, parameters);
        }
        /// <summary>
        /// 删除照片
        /// </summary>
        public void DelPhotoInfoByID(int id)
        {
            SiteBaseConfigInfo siteInfo = SiteBaseConfigs.GetBaseConfig();
            // The record is loaded first because its RealName is needed to build both file paths;
            // when it comes back null, the method returns and nothing is deleted.
            PhotoInfo info = GetPhotoInfoByID(id);
            if (info == null)
            {
                return;
            }
            string bigPhotoPath = HttpContext.Current.Server.MapPath(siteInfo.BigPhotoPath);
            // The path is built by plain concatenation with no separator added, so RealName is
            // appended directly to the mapped folder path.
            string picPath = string.Format("{0}{1}", bigPhotoPath, info.RealName);
            // Files missing on disk are skipped, so the row is still deleted.
            if (File.Exists(picPath))
            {
                FileSystem.DeleteFile(picPath);
            }
            string smallPhotoPath = HttpContext.Current.Server.MapPath(siteInfo.SmallPhotoPath);
            // The thumbnail uses the same RealName, placed under the small photo folder.
            string thumbPath = string.Format("{0}{1}", smallPhotoPath, info.RealName);
            if (File.Exists(thumbPath))
            {
                FileSystem.DeleteFile(thumbPath);
            }

            // The row is deleted only after both file steps; if a file deletion throws, the row
            // stays in the table.
            string sqlCommand = @"delete from [PhotoInfo] where [ID] = ?";
            DbParameter[] parameters = new DbParameter[1];
            parameters[0] = DbHelper.MakeInParam("@PhotoID", DbType.Boolean, id);
            DbHelper.ExecuteNonQuery(CommandType.Text, sqlCommand, parameters);
        }


        #endregion


    }

    #endregion
}
