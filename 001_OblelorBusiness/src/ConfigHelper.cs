/*
 * Returns the SiteUrlsHelper cached under the SiteUrls key, storing a new one first when the key
 * is empty.
 */
using Oblelor.Common;

namespace Oblelor.Business
{
    /// <summary>
    /// 配置帮组类
    /// </summary>
    public class ConfigHelper
    {        
        /// <summary>
        /// 从缓存获取网站地址
        /// </summary>
        public static SiteUrlsHelper GetSiteUrls()
        {
            SiteUrlsHelper config = null;
            if(CacheHelper.GetValue(CacheKeys.SiteUrls) == null)
            {
                CacheHelper.SetValue(CacheKeys.SiteUrls, new SiteUrlsHelper());
            }

            // Reads the value back from the cache; the cast throws if the key holds another type.
            config = (SiteUrlsHelper)CacheHelper.GetValue(CacheKeys.SiteUrls);
            return config;
        }
    }
}
