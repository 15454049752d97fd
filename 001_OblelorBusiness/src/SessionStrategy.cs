/*
 * Keeps the logged-in user and the shopping cart in the web session. GetCurrentUserInfo returns
 * the session's user, or else tries to rebuild it from a login cookie checked against the
 * membership data, and caches a match in the session. The cart is a dictionary keyed by item title
 * that GetBuyCartInfos creates on first use. The add, delete, update and total methods all go
 * through it, and the changing ones write it back to the session. Prices are held as strings,
 * parsed to double and formatted with two decimals.
 */
using System;
using System.Collections.Generic;
using Oblelor.Common;
using Oblelor.AccessDataProviders;
using System.Web;

namespace Oblelor.Business
{
    public class SessionStrategy
    {
        /// <summary>
        /// 取得当前已登录用户信息
        /// </summary>
        /// <returns>当前登录用户信息</returns>
        public static UserInfo GetCurrentUserInfo()
        {
            //从Session读取当前用户信息
            UserInfo LoginUser = null;
            // A user already in the session wins, and the cookie path runs only when that slot is
            // empty.
            if (Oblelor.Common.SessionHelper.GetValue(Oblelor.Common.SessionKeys.MyUserName) != null)
            {
                LoginUser = (UserInfo)Oblelor.Common.SessionHelper.GetValue(Oblelor.Common.SessionKeys.MyUserName);
                return LoginUser;
            }

            //Session超时，或者未登录，如果有Cookie的话，则可以当做Session登录
            string userName = string.Empty;
            string password = string.Empty;
            string host = HttpContext.Current.Request.Url.Host;

            string port = HttpContext.Current.Request.Url.Port.ToString();
            // The cookie name is the request host followed directly by the port number with no
            // separator, so a cookie set under another port is not found.
            HttpCookie cookie = HttpContext.Current.Request.Cookies[host + port];
            if (cookie != null && cookie["UserName"] != null && cookie["Password"] != null)
            {
                userName = Public.Decode(cookie["UserName"]);
                // The cookie holds the password's MD5 hash, as the membership row stores it.
                password = cookie["Password"];
            }

            //用Cookie信息进行登录检测
            DataProvider dataProvider = DatabaseProvider.GetInstance();
            MembershipInfo membership = dataProvider.GetMembershipInfoByUserName(userName);
            // The stored password string must equal the cookie value exactly; with no usable
            // cookie, both name and password stay empty.
            if (membership != null && membership.Password == password)
            {
                UserInfo userInfo = dataProvider.GetUserInfoByUserName(userName);
                // A locked user is not restored, so null is returned even when the password
                // matches.
                if (userInfo != null && !userInfo.IsLock)
                {
                    // Caching the user here means later calls in the same session skip the cookie
                    // and database checks.
                    Oblelor.Common.SessionHelper.SetValue(Oblelor.Common.SessionKeys.MyUserName, userInfo);
                    LoginUser = userInfo;
                }
            }
            return LoginUser;
        }

        /// <summary>
        /// 获得购物车列表
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, JsonBuyCartInfo> GetBuyCartInfos()
        {
            // Creating and storing an empty dictionary first means callers always get a non-null
            // cart that they can change in place.
            if (Oblelor.Common.SessionHelper.GetValue(SessionKeys.BuyCart) == null)
            {
                Dictionary<string, JsonBuyCartInfo> jsonBuyInfos = new Dictionary<string, JsonBuyCartInfo>();
                Oblelor.Common.SessionHelper.SetValue(SessionKeys.BuyCart, jsonBuyInfos);
            }
            Dictionary<string, JsonBuyCartInfo> result = (Dictionary<string, JsonBuyCartInfo>)Oblelor.Common.SessionHelper.GetValue(SessionKeys.BuyCart);
            return result;
        }

        /// <summary>
        /// 添加到购物车
        /// </summary>
        /// <param name="jInfo"></param>
        /// <returns></returns>
        public static bool AddBuyCartInfo(Common.JsonBuyCartInfo jInfo)
        {
            Dictionary<string, JsonBuyCartInfo> jsonBuyInfos = GetBuyCartInfos();
            bool result = false;
            // Titles are the keys, so an item whose title is already present is refused and false
            // is returned, rather than replacing the first item.
            if (!jsonBuyInfos.ContainsKey(jInfo.Title))
            {
                result = true;
                jsonBuyInfos.Add(jInfo.Title, jInfo);
                Oblelor.Common.SessionHelper.SetValue(SessionKeys.BuyCart, jsonBuyInfos);
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 删除购物车某项
        /// </summary>
        /// <param name="key"></param>
        public static void DelBuyCartInfoByKey(string key)
        {
            Dictionary<string, JsonBuyCartInfo> jsonBuyInfos = GetBuyCartInfos();
            if (jsonBuyInfos.ContainsKey(key))
            {
                jsonBuyInfos.Remove(key);
                Oblelor.Common.SessionHelper.SetValue(SessionKeys.BuyCart, jsonBuyInfos);
            }
        }

        /// <summary>
        /// 更新数量、显示单价
        /// </summary>
        /// <param name="counts"></param>
        /// <returns></returns>
        public static Dictionary<string, JsonBuyCartInfo> UpdateBuyCartInfos(string counts)
        {
            // counts holds one integer per cart entry, in the order the dictionary enumerates its
            // values; a missing position or non-integer text makes the index or parse throw.
            string[] arraycounts = counts.Split(',');
            int i = 0;
            Dictionary<string, JsonBuyCartInfo> jbInfos = GetBuyCartInfos();
            int count;
            List<Common.JsonBuyCartInfo> listJson = new List<JsonBuyCartInfo>();
            foreach (var info in jbInfos.Values)
            {
                count = int.Parse(arraycounts[i]);
                info.Count = count;
                listJson.Add(info); ;
                // The line total is count times the parsed single price, e.g. count 3 and
                // SinglePrice "4.50" give 13.5, stored as "13.50".
                double price = count * double.Parse(info.SinglePrice);
                info.ItemPrice = price.ToString("0.00");
                i++;
            }
            foreach (var info in listJson)
            {
                jbInfos[info.Title] = info;
            }
            Oblelor.Common.SessionHelper.SetValue(SessionKeys.BuyCart, jbInfos);
            return jbInfos;
        }

        /// <summary>
        /// 取出商品总价格，累加每个的ItemPrice
        /// </summary>
        /// <returns></returns>
        public static string GetBuyCartTotalPrice()
        {
            Dictionary<string, JsonBuyCartInfo> jbInfos = GetBuyCartInfos();
            Double totalprice = 0;
            foreach (var value in jbInfos.Values)
            {
                // Each ItemPrice must already hold a number, such as one set by
                // UpdateBuyCartInfos, because it is parsed here; an empty cart gives "0.00".
                totalprice += Double.Parse(value.ItemPrice);
            }
            return totalprice.ToString("0.00");
        }

        /// <summary>
        /// 退出当前用户登录
        /// </summary>
        public static void RemoveCurrentUserInfo()
        {
            // Only the user slot is removed, and the cart stays in the session.
            if (Oblelor.Common.SessionHelper.GetValue(Oblelor.Common.SessionKeys.MyUserName) != null)
            {
                Oblelor.Common.SessionHelper.RemoveValue(Oblelor.Common.SessionKeys.MyUserName);
            }
        }
    }
}
