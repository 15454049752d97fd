/*
 * Builds site URLs by filling URL templates with page, class, item and page-index numbers through
 * String.Format. The templates are read from the SpaceUrls path settings into urlCollection when
 * an instance is created. Each Show method for pages, products, news and downloads picks a
 * template by a fixed key and passes its arguments in order as {0}, {1} and {2}. ShowPageByType
 * first maps a PageType to a page ID through CacheStrategy, then uses the same page template as
 * ShowPages. Static helpers add a query string to a URL, remove one, or split one into name/value
 * pairs.
 */
using System;
using System.Collections.Specialized;
using Oblelor.Common;

namespace Oblelor.Business
{
    /// <summary>
    /// SiteUrlsHelper 的摘要说明
    /// </summary>
    public class SiteUrlsHelper
    {
        /// <summary>
        /// Key-to-template map filled by the constructor and read by every instance method. Each
        /// key asked for must be present, since a missing key makes the indexer return null and the
        /// following ToString call throws NullReferenceException.
        /// </summary>
        NameValueCollection urlCollection;
        /// <summary>
        /// 获取设置等操作
        /// </summary>
        public SiteUrlsHelper()
        {
            urlCollection = SpaceUrls.GetSpaceUrls().Paths;
        }

        /// <summary>
        /// 首页
        /// </summary>
        public string Index()
        {
            string paths = urlCollection["index"].ToString();
            return paths;
        }

        /// <summary>
        /// 单画面（ID）
        /// </summary>
        public string ShowPages(int pageID)
        {
            // The template's {0} receives pageID; with a template such as "page{0}.aspx", a pageID
            // of 7 gives "page7.aspx".
            string url = String.Format(urlCollection["page"].ToString(), pageID);
            return url;
        }

        /// <summary>
        /// 单画面（ID）
        /// </summary>
        public string ShowPageByIndex(int pageID, int pageIndex)
        {
            //page
            string pth = urlCollection["pagelistpage"].ToString();
            // pageID fills {0} and pageIndex fills {1}, so the template's placeholder order must
            // match this argument order.
            string url = String.Format(pth, pageID, pageIndex);
            return url;
        }

        /// <summary>
        /// 对应类型单画面
        /// </summary>
        public string ShowPageByType(PageType pType)
        {
            string url = "";

            // Indexing by pType assumes CacheStrategy holds an ID for that type; the URL built is
            // the same one ShowPages(pID) would return.
            int pID = CacheStrategy.GetPageTypeIds()[pType];
            string urlShow = urlCollection["page"].ToString();
            url = String.Format(urlShow, pID);

            return url;
        }

        #region "产品"

        /// <summary>
        /// 产品详细显示（SHOW）
        /// </summary>
        public string ShowProductShow(int pageID, int id)
        {
            string url = String.Format(urlCollection["productshow"].ToString(), pageID, id);
            return url;
        }

        /// <summary>
        /// 产品列表显示（首页）
        /// </summary>
        public string ShowProductList(int pageID, int classID)
        {
            string url = String.Format(urlCollection["productlist"].ToString(), pageID, classID);
            return url;
        }

        /// <summary>
        /// 产品列表显示（翻页）
        /// </summary>
        public string ShowProductListPage(int pageID, int classID, int pageIndex)
        {
            // pageID, classID and pageIndex map to {0}, {1} and {2}; the news and download
            // list-page methods pass their arguments in the same order.
            string url = String.Format(urlCollection["productlistpage"].ToString(), pageID, classID, pageIndex);
            return url;
        }

        #endregion

        #region "新闻"

        /// <summary>
        /// 新闻详细显示（SHOW）
        /// </summary>
        public string ShowNewsShow(int pageID, int id)
        {
            string url = String.Format(urlCollection["newsshow"].ToString(), pageID, id);
            return url;
        }

        /// <summary>
        /// 新闻列表显示（首页）
        /// </summary>
        public string ShowNewsList(int pageID, int classID)
        {
            string url = String.Format(urlCollection["newslist"].ToString(), pageID, classID);
            return url;
        }

        /// <summary>
        /// 新闻列表显示（翻页）
        /// </summary>
        public string ShowNewsListPage(int pageID, int classID, int pageIndex)
        {
            string url = String.Format(urlCollection["newslistpage"].ToString(), pageID, classID, pageIndex);
            return url;
        }

        #endregion

        #region "下载"

        /// <summary>
        /// 下载详细显示（SHOW）
        /// </summary>
        public string ShowDownShow(int pageID, int id)
        {
            string url = String.Format(urlCollection["downshow"].ToString(), pageID, id);
            return url;
        }

        /// <summary>
        /// 下载列表显示（首页）
        /// </summary>
        public string ShowDownList(int pageID, int classID)
        {
            string url = String.Format(urlCollection["downlist"].ToString(), pageID, classID);
            return url;
        }

        /// <summary>
        /// 下载列表显示（翻页）
        /// </summary>
        public string ShowDownListPage(int pageID, int classID, int pageIndex)
        {
            string url = String.Format(urlCollection["downlistpage"].ToString(), pageID, classID, pageIndex);
            return url;
        }

        #endregion

        /// <summary>
        /// 将字符串读取为键值对集合
        /// </summary>
        private static NameValueCollection ResolveParameters(object o)
        {
            // The cast requires a string argument, and the query part is everything after the
            // first '?'.
            string s = (string)o;
            int index = s.IndexOf("?");
            NameValueCollection newCol = new NameValueCollection();
            // An index of 0 means the string starts with '?', which is handled like having no '?'
            // at all, so both cases yield an empty collection.
            if (index <= 0)
            {
                return newCol;
            }
            foreach (string nvs in s.Substring(index + 1).Split('&'))
            {
                // Only the text between the first and second '=' becomes the value: "k=a=b" gives
                // k="a", and a bare "x" gives x with an empty value.
                string[] nameValue = nvs.Split('=');
                string s1 = nameValue[0];
                string s2 = String.Empty;
                if (nameValue.Length > 1)
                {
                    s2 = nameValue[1];
                }
                // Add keeps repeated names, so "id=1&id=2" reads back as "1,2" for id.
                newCol.Add(s1, s2);
            }
            return newCol;
        }

        /// <summary>
        /// 添加参数到url
        /// </summary>
        public static string FormatUrlWithParameters(string url, String parameters)
        {
            string url2 = String.Empty;
            if (url != null)
            {
                // A null url returns an empty string before parameters is read; otherwise
                // parameters must not be null. For example, "list.aspx" with "id=3" gives
                // "list.aspx?id=3", and empty parameters return the url unchanged.
                if (parameters.Length > 0)
                {
                    url = url + "?" + parameters;
                }
                url2 = url;
            }
            return url2;
        }

        /// <summary>
        /// 去掉url中的参数
        /// </summary>
        public static string RemoveParameters(string url)
        {
            string pageURL;
            if (url != null)
            {
                int index = url.IndexOf("?");
                // Cuts at the first '?', so "news.aspx?id=2" gives "news.aspx"; a '?' at position
                // 0 leaves the whole string, as in ResolveParameters.
                if (index > 0)
                    pageURL = url.Substring(0, index);
                else
                    pageURL = url;
            }
            else
            {
                pageURL = String.Empty;
            }
            return pageURL;
        }
    }
}
