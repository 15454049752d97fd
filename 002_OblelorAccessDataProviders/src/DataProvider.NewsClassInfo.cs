/*
 * Manages news classes and adds news items in an Access database through DbHelper, with
 * SetDataReader turning each row into a NewsClassInfo. Deleting a class works bottom-up: it
 * removes the class's news items, decrements the parent's SubCount, and only then deletes the
 * class row. The readers fetch one class by ID, the children of one parent, all classes, or
 * classes from a comma-separated ID list. The list readers sort by OrderID. Every query passes "?"
 * placeholders, which OLE DB binds by position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using Oblelor.Common;

namespace Oblelor.AccessDataProviders
{
    /// <summary>
	/// 数据访问类:DataProvider
	/// </summary>
	public partial class DataProvider
	{
        #region 新闻栏目表结构=====================================

        /// <summary>
        /// 根据ID删除新闻类别信息
        /// </summary>
        public void DelNewsClassInfoByID(int classID)
        {
            //删除该分类下所有的新闻内容
            List<NewsShowInfo> infos = GetNewsShowInfosByClassID(classID);
            // The news items go first, so none is left pointing at a ClassID whose row has been
            // deleted.
            foreach (NewsShowInfo model in infos)
            {
                this.DelNewsShowInfoByID(model.ID);
            }

            //取得当前分类及其主类别
            NewsClassInfo parent = this.GetNewsClassInfoByID(classID);
            // The class being deleted must exist, since parent is dereferenced here. If its
            // ParentID matches no row, classinfo is null and no counter is touched.
            NewsClassInfo classinfo = this.GetNewsClassInfoByID(parent.ParentID);
            if (classinfo != null)
            {
                //设置主分类的数量
                classinfo.SubCount = classinfo.SubCount - 1;
                // Each deleted child lowers the parent's SubCount by one, e.g. 3 becomes 2.
                this.UpdateNewsClassInfo(classinfo);
            }

            //删除分类
            string strSql = "delete from [dt_NewsClass] where [ClassID]=?";
            // There is a single "?" in the statement, so this one parameter binds to ClassID.
            DbParameter[] parameters = {
					DbHelper.MakeInParam("?", DbType.Boolean, classID)
					};
            DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parameters);
        }

        /// <summary>
        /// 根据ID批量删除新闻类别信息
        /// </summary>
        public void DelNewsClassInfoByIds(string ids)
        {
            // Each piece goes through Int32.Parse, so an empty or non-numeric piece throws. For
            // example, "3,,5" deletes class 3 and then fails on the empty piece. The deletions
            // already done by that point are kept.
            string[] idArr = ids.Split(',');
            for (int i = 0; i < idArr.Length; i++)
            {
                this.DelNewsClassInfoByID(Int32.Parse(idArr[i]));
            }
        }

        /// <summary>
		/// 返回一个新闻类别信息NewsClassInfo
		/// </summary>
		public NewsClassInfo GetNewsClassInfoByID(int classID)
        {
            // The method returns null when no row has this ClassID. DelNewsClassInfoByID relies on
            // that null for the parent lookup.
            NewsClassInfo model = null;
            string strSql = "select * from [dt_NewsClass] where [ClassID]=?";
            DbParameter[] parameters = {
					DbHelper.MakeInParam("?", DbType.Boolean, classID)
					};
            using (DbDataReader dataReader = DbHelper.ExecuteReader(CommandType.Text, strSql, parameters))
            {//直接返回该对象
                if (dataReader.Read())
                {
                    model = SetDataReader.SetNewsClassInfo(dataReader);
                }
                else
                {
                    model = null;
                }
            }
            return model;
        }

        /// <summary>
        /// 获取指定主分类的所有新闻栏目信息
        /// </summary>
        /// <param name="parentID">主分类ID</param>
        public List<NewsClassInfo> GetNewsClassInfosByParentID(int parentID)
        {
            List<NewsClassInfo> infoList = new List<NewsClassInfo>();
            // The result holds only direct children of parentID, not deeper descendants, listed in
            // OrderID order.
            string strSql = "select * from [dt_NewsClass] WHERE ParentID=? ORDER BY OrderID";
            DbParameter[] parameters = {
					DbHelper.MakeInParam("?", DbType.Boolean, parentID)
					};
            using (DbDataReader dataReader = DbHelper.ExecuteReader(CommandType.Text, strSql, parameters))
            {//直接返回该对象
                while (dataReader.Read())
                {
                    infoList.Add(SetDataReader.SetNewsClassInfo(dataReader));
                }
            }
            return infoList;
        }

        /// <summary>
        /// 获取所有的新闻栏目信息
        /// </summary>
        public List<NewsClassInfo> GetNewsClassInfos()
        {
            List<NewsClassInfo> infoList = new List<NewsClassInfo>();
            string strSql = @"select * from [dt_NewsClass] ORDER BY OrderID";
            using (DbDataReader dataReader = DbHelper.ExecuteReader(CommandType.Text, strSql))
            {//直接返回该对象
                while (dataReader.Read())
                {
                    infoList.Add(SetDataReader.SetNewsClassInfo(dataReader));
                }
            }

            return infoList;
        }

        /// <summary>
        /// 根据ID列表输出新闻类别信息
        /// </summary>
		public List<NewsClassInfo> GetNewsClassInfosByIds(string ids)
        {
            List<NewsClassInfo> infoList = new List<NewsClassInfo>();
            List<string> idList = new List<string>();
            // A null ids is treated as empty. Pieces are trimmed, and any that fail to parse are
            // dropped. For example, " 3, x,5" yields 3 and 5.
            foreach (string id in (ids ?? string.Empty).Split(','))
            {
                int value;
                if (int.TryParse(id.Trim(), out value))
                {
                    idList.Add(value.ToString());
                }
            }
            // With no id left, the IN list would be empty, which Access refuses; no class matches.
            if (idList.Count == 0)
            {
                return infoList;
            }
            // The IN list is rebuilt from parsed integers, not from the raw input. IDs that match
            // no row are simply absent from the result.
            string strSql = string.Format("select * from [dt_NewsClass] WHERE ClassID IN ({0}) ORDER BY OrderID", string.Join(",", idList));
            using (DbDataReader dataReader = DbHelper.ExecuteReader(CommandType.Text, strSql))
            {
                while (dataReader.Read())
                {
                    infoList.Add(SetDataReader.SetNewsClassInfo(dataReader));
                }
            }
            return infoList;
        }
        #endregion

        #region 新闻列表方法=====================================

        /// <summary>
        /// 添加新闻信息
        /// </summary>
        public void AddNewsShowInfo(NewsShowInfo info)
        {
            string strSql = @"INSERT INTO [NewsShowInfo] ([NewsTitle],[ClassID],[OrderID],[NewsImg],[RecommendType],[NewsIntroduction],[NewsContent],[CreateTime])
									   VALUES (?,?,?,?,?,?,?,?)";
            // The eight parameters must stay in the same order as the column list above, because
            // OLE DB matches them to the placeholders by position. AddTime is sent as "yyyy-MM-dd
            // HH:mm:ss" text, so any fraction of a second is dropped.
            DbParameter[] parameters = {
					DbHelper.MakeInParam("?", (DbType)OleDbType.VarWChar, info.Title),
					DbHelper.MakeInParam("?", DbType.Boolean, info.ClassID),
					DbHelper.MakeInParam("?", DbType.Boolean, info.OrderID),
					DbHelper.MakeInParam("?", (DbType)OleDbType.VarWChar, info.Photo),
					DbHelper.MakeInParam("?", DbType.Boolean, (int)info.RecommendType),
					DbHelper.MakeInParam("?", (DbType)OleDbType.VarWChar, info.Description),
					DbHelper.MakeInParam("?", (DbType)OleDbType.VarWChar, info.NewsContent),
					DbHelper.MakeInParam("?", (DbType)OleDbType.DBTimeStamp, info.AddTime.ToString("yyyy-MM-dd HH:mm:ss"))};

            // The new row's ID is not read back, and info is left unchanged.
            DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parameters);
        }
        #endregion
    }
}
