using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Caching;

namespace Oblelor.Common
{
    /// <summary>
    /// 系统缓存管理类，保证全局用户拥有相同的CACHE
    /// </summary>
    public sealed class CacheHelper
    {
        /// <summary>
        /// 读取缓存
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static object GetValue(string key)
        {
            // HttpRuntime.Cache is one cache per application, shared by all users and requests.
            Cache objCache = HttpRuntime.Cache;
            return objCache[key];
        }

        /// <summary>
        /// 设置缓存
        /// </summary>
        /// <param name="key"></param>
        /// <param name="CacheValue"></param>
        public static void SetValue(string key, object CacheValue)
        {
            // A null value is never stored: that call does nothing. An existing key is removed, then
            // put back through Insert with default priority, so it can be evicted under memory
            // pressure (Mono's Insert over a NotRemovable entry throws). A new key goes through Add
            // as NotRemovable.
            if (GetValue(key) != null || CacheValue == null)
            {
                if (CacheValue != null)
                {
                    Cache objCache = HttpRuntime.Cache;
                    objCache.Remove(key);
                    // A zero sliding span means reads never extend the entry: it expires 30
                    // minutes after this write, however often it is read.
                    objCache.Insert(key,
                        CacheValue,
                        null,
                        DateTime.Now.AddMinutes(30), TimeSpan.Zero);
                }
            }
            else
            {
                Cache objCache = HttpRuntime.Cache;
                objCache.Add(key, CacheValue, null,
                      DateTime.Now.AddMinutes(30), System.TimeSpan.Zero,
                      CacheItemPriority.NotRemovable, null);
            }
        }

        /// <summary>
        /// 设置缓存(可以设置缓存的依赖)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="CacheValue"></param>
        /// <param name="cd"></param>
        public static void SetValue(string key, object CacheValue, CacheDependency cd)
        {
            // Same rules as the two-argument overload. The entry is also dropped when the
            // dependency reports a change.
            if (GetValue(key) != null || CacheValue == null)
            {
                if (CacheValue != null)
                {
                    Cache objCache = HttpRuntime.Cache;
                    objCache.Remove(key);
                    objCache.Insert(key,
                        CacheValue, cd,
                        DateTime.Now.AddMinutes(30),
                        TimeSpan.Zero);
                }
            }
            else
            {
                Cache objCache = HttpRuntime.Cache;
                objCache.Add(key, CacheValue, cd,
                      DateTime.Now.AddMinutes(30), System.TimeSpan.Zero,
                      CacheItemPriority.NotRemovable, null);
            }
        }
        
        /// <summary>
        /// 移除特定键的缓存
        /// </summary>
        /// <param name="key"></param>
        public static void RemoveValue(string key)
        {
            if (GetValue(key) != null)
            {
                Cache objCache = HttpRuntime.Cache;
                objCache.Remove(key);
            }
        }
        /// <summary>
        /// 移除全部缓存
        /// </summary>
        public static void RemoveAllValue()
        {
            // This clears every entry in the application cache, not only those set through this
            // class.
            Cache _cache = HttpRuntime.Cache;
            IDictionaryEnumerator CacheEnum = _cache.GetEnumerator();
            while (CacheEnum.MoveNext())
            {
                _cache.Remove(CacheEnum.Key.ToString());
            }
        }
    }
}
