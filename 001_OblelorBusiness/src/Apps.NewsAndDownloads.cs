/*
 * Routes batch actions on news and download items to data-provider calls, checks whether the
 * current request is on the demo host, and builds a flat table of news categories in tree order.
 * Both update methods share one switch shape: three fixed keywords choose recommend, normal or
 * delete, and any other string is read as a target class id. GetNewsClassDataTable loads all
 * categories once, then walks them from parent id 0 downward. AddClassRows recurses for the third
 * level and below, so each row is followed directly by its descendants.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

using Oblelor.Common;
using Oblelor.AccessDataProviders;

namespace Oblelor.Business
{
    public partial class Apps
    {
		#region ¸üР־ЪбЕПЏЛЏБрКХ

        /// <summary>
        /// ХњСПИќаТдкбЕ/ЭЦМіЮЛжУ
        /// ВЮЪ§ЕиЯђ/ЭЦМі
        /// </summary>
        public static void UpdateNewsInfoType(string type, string ids)
        {
            switch (type)
            {
                case "bit_appcomm":
					UpdateNewsShowRecommendType(GetDataProvider(), RecommendType.Recommend, ids);
					break;
                case "bit_append":
					UpdateNewsShowRecommendType(GetDataProvider(), RecommendType.Normal, ids);
					break;
                case "bit_newscomm":
					DeleteNewsShowByIds(GetDataProvider(), ids);
					break;
                default:
					// Any type other than the three keywords is taken as a class id; when parsing
					// yields 0 the items are left untouched.
					int classId = ParseInt(type);
					if (classId != 0)
					{
						UpdateNewsShowClassId(GetDataProvider(), classId, ids);
					}
					break;
            }
        }

        /// <summary>
        /// Mirrors UpdateNewsInfoType with the same keywords and class-id fallback, but acts on the
        /// download records.
        /// </summary>
        public static void UpdateDownInfoType(string type, string ids)
        {
			switch (type)
			{
				case "bit_appcomm":
					UpdateDownShowRecommendType(GetDataProvider(), RecommendType.Recommend, ids);
					break;
				case "bit_append":
					UpdateDownShowRecommendType(GetDataProvider(), RecommendType.Normal, ids);
					break;
				case "bit_newscomm":
					DeleteDownShowByIds(GetDataProvider(), ids);
					break;
				default:
					int classId = ParseInt(type);
					if (classId != 0)
					{
						UpdateDownShowClassId(GetDataProvider(), classId, ids);
					}
					break;
			}
        }
        #endregion

        #region ВЙЪОаХЯЂ
        public static bool CheckDemoSite()
        {
            #region бщжЄЗУЮЪгђУћ
            bool isDemoSite = false;
            string demoHost = ((string)GetDemoHost(GetBaseSiteConfig())).ToLower();
            string host = HttpContext.Current.Request.Url.Host.ToLower();
            if (host.IndexOf(demoHost) > -1)
            {
                isDemoSite = true;
            }
            #endregion
            return isDemoSite;
        }
        #endregion

        #region ЛёШЁаТЮХРЁРр
        /// <summary>
        /// ЛёШЁаТЮХРЁРр
        /// </summary>
        public static DataTable GetNewsClassDataTable()
        {
            DataTable items = new DataTable();
            items.Columns.Add("Id");
            items.Columns.Add("OrderId");
            items.Columns.Add("ClassName");
            // The full category list is passed to every level rather than fetched again.
            List<NewsClassInfo> rootClasses = ((DataProvider)GetDataProvider()).GetNewsClassInfos();
            List<NewsClassInfo> topClasses = GetChildNewsClasses(0, rootClasses);
            foreach (NewsClassInfo item in topClasses)
            {
                DataRow row = items.NewRow();
                row["Id"] = item.ClassID;
                row["OrderId"] = item.OrderID;
                // Depth is shown in the ClassName prefix: top rows get "ВЅ", second-level rows get
                // one leading "ЁЁ" before it, and each deeper level adds another.
                row["ClassName"] = "ВЅ" + item.ClassName;
                items.Rows.Add(row);
                if (GetNewsSubCount(item) > 0)
                {
                    List<NewsClassInfo> subClasses = GetChildNewsClasses(item.ClassID, rootClasses);
                    foreach (NewsClassInfo subItem in subClasses)
                    {
                        string parentKey = "ЁЁВЅ";
                        DataRow subRow = items.NewRow();
                        subRow["Id"] = subItem.ClassID;
                        subRow["OrderId"] = subItem.OrderID;
                        subRow["ClassName"] = parentKey + subItem.ClassName;
                        items.Rows.Add(subRow);
                        // Only this level checks GetNewsSubCount before descending; AddClassRows
                        // recurses into every child and stops when GetChildNewsClasses returns no
                        // rows.
                        if (GetNewsSubCount(subItem) > 0)
                        {
                            AddClassRows(parentKey, items, subItem.ClassID, rootClasses);
                        }
                    }
                }
            }
            return items;
        }

        private static void AddClassRows(object parentKey, DataTable items, int parentId, List<NewsClassInfo> classes)
        {
            List<NewsClassInfo> subClasses = GetChildNewsClasses(parentId, classes);
            foreach (NewsClassInfo item in subClasses)
            {
                // Prepends one more "ЁЁ" to the parent's prefix, so a fourth-level row carries
                // three copies ahead of "ВЅ".
                string key = "ЁЁ" + (string)parentKey;
                DataRow row = items.NewRow();
                row["Id"] = item.ClassID;
                row["OrderId"] = item.OrderID;
                row["ClassName"] = key + item.ClassName;
                items.Rows.Add(row);
                AddClassRows(key, items, item.ClassID, classes);
            }
        }
        #endregion
    }
}
