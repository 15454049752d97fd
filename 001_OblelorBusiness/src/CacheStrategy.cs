using System;
using System.Collections.Generic;

using Oblelor.Common;
using Oblelor.AccessDataProviders;

namespace Oblelor.Business
{
    public class CacheStrategy
    {
        #region Cache Control
        /// <summary>
        /// 清除Cache
        /// </summary>
        public static void RemoveAllCache()
        {
            // This also drops the page type id lookup, so the next GetPageTypeIds call rebuilds it
            // from the database.
            CacheHelper.RemoveAllValue();
        }
        #endregion
        #region Page Type Id Cache

        /// <summary>
        /// 取得頁面類型ID
        /// </summary>
        public static Dictionary<PageType, int> GetPageTypeIds()
        {
            //判斷Cache有無資料
            if (CacheHelper.GetValue(CacheKeys.PageTypeIds) == null)
            {
                //建立Cache
                Dictionary<PageType, int> pageTypeIds = new Dictionary<PageType, int>();
                foreach (PageInfo p in DatabaseProvider.GetInstance().GetPageInfos())
                {
                    //Public、CustomPage、LinkPage 不影響 Type，所以刪除
                    if (p.PageType != PageType.Public && p.PageType != PageType.CustomPage && p.PageType != PageType.LinkPage)
                    {
                        // Add throws if two other pages share a PageType, so each kept type
                        // must map to exactly one page id.
                        pageTypeIds.Add(p.PageType, p.PageID);
                    }
                }
                CacheHelper.SetValue(CacheKeys.PageTypeIds, pageTypeIds);
            }
            //回傳Cache
            return (Dictionary<PageType, int>)CacheHelper.GetValue(CacheKeys.PageTypeIds);
        }
        #endregion
    }
}
