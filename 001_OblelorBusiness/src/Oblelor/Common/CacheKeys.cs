/*
 * Supplies the cache key strings used across the app: each property builds "app." plus its own
 * suffix and returns the interned copy, so equal keys share one string instance.
 */
namespace Oblelor.Common
{
    /// <summary>
    /// Key和值
    /// </summary>
    public class CacheKeys
    {
        /// <summary>
        /// 语言包列表
        /// </summary>
        public static string LanguageList
        {
            get
            {
                // string.Intern returns the pooled instance, so repeated reads give the same
                // reference, for example "app.LanguageList".
                return string.Intern("app" + ".LanguageList");
            }
        }

        /// <summary>
        /// 语言文本
        /// </summary>
        public static string LanguageText
        {
            get
            {
                return string.Intern("app" + ".LanguageText");
            }
        }

        /// <summary>
        /// 网站地址
        /// </summary>
        public static string SiteUrls
        {
            get
            {
                // ConfigHelper.GetSiteUrls reads and writes this key to hold the SiteUrlsHelper
                // instance.
                return string.Intern("app" + ".SiteUrls");
            }
        }

        /// <summary>
        /// 状态管理器类型
        /// </summary>
        public static string PageTypeIds
        {
            get
            {
                return string.Intern("app" + ".PageTypeIds");
            }
        }

        /// <summary>
        /// 投票Ip
        /// </summary>
        public static string VoteIps
        {
            get
            {
                // Questions uses this key for its List<string> of voter IPs.
                return string.Intern("app" + ".VoteIps");
            }
        }
    }
}
