/*
 * Static bridge methods that let callers holding values only as object read or set one member of a
 * pager, order, download, news, product or HTTP request object, or forward one call to a helper.
 * Each method casts its argument straight to the expected type, so a value of another type throws
 * InvalidCastException, and a null passed to a member accessor throws NullReferenceException. The
 * methods keep no state of their own. The pager setters change the one PageHtml instance passed
 * in, so their values stay on that object for a later RenderPageContents call on it.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using Oblelor.Common;

namespace Oblelor.Business
{
    public partial class Apps
    {
        #region 缓存与请求

        internal static object GetCacheValue(object key)
        {
            // A key that is not a string throws InvalidCastException here, while a null key casts
            // to a null string and is handed on unchanged.
            return Oblelor.Common.CacheHelper.GetValue((string)key);
        }

        internal static int GetIntQueryString(object key)
        {
            // The query-string name is passed on as given; RequestHelper decides what comes back
            // for a missing or non-numeric value.
            return RequestHelper.GetIntQueryString((string)key);
        }

        internal static object FormatString(object format, object arg)
        {
            // string.Format fills {0} with arg, so "Page {0}" with 3 gives "Page 3". A null arg
            // gives an empty slot. A null format throws ArgumentNullException, and {1} or higher
            // throws FormatException because only one argument is supplied.
            return string.Format((string)format, arg);
        }

        #endregion

        #region 分页

        internal static object RenderPageContents(object pageHtml)
        {
            // Returns what RenderContents produces for the pager as it stands, so it reflects the
            // setters already called on the same instance.
            return ((PageHtml)pageHtml).RenderContents();
        }

        /// <summary>
        /// The URL and label setters cast value to string, so a non-string such as an int throws
        /// InvalidCastException instead of being converted.
        /// </summary>
        internal static void SetNewUrl(object pageHtml, object value)
        {
            ((PageHtml)pageHtml).NewUrl = (string)value;
        }

        internal static void SetOldUrl(object pageHtml, object value)
        {
            ((PageHtml)pageHtml).OldUrl = (string)value;
        }

        internal static void SetLastPageText(object pageHtml, object value)
        {
            ((PageHtml)pageHtml).LastPageText = (string)value;
        }

        /// <summary>
        /// The flag and count setters take typed values, so only the pager itself is cast.
        /// </summary>
        internal static void SetEnableUrlReWrite(object pageHtml, bool value)
        {
            ((PageHtml)pageHtml).EnableUrlReWrite = value;
        }

        internal static void SetNextPagesText(object pageHtml, object value)
        {
            ((PageHtml)pageHtml).NextPagesText = (string)value;
        }

        internal static void SetPrevPagesText(object pageHtml, object value)
        {
            ((PageHtml)pageHtml).PrevPagesText = (string)value;
        }

        internal static void SetPageDescriptionText(object pageHtml, object value)
        {
            ((PageHtml)pageHtml).PageDescriptionText = (string)value;
        }

        internal static void SetFirstPageText(object pageHtml, object value)
        {
            ((PageHtml)pageHtml).FirstPageText = (string)value;
        }

        /// <summary>
        /// The count is stored as given, and nothing here checks for zero or negative values.
        /// </summary>
        internal static void SetRecordCount(object pageHtml, int value)
        {
            ((PageHtml)pageHtml).RecordCount = value;
        }

        internal static void SetPageSize(object pageHtml, int value)
        {
            ((PageHtml)pageHtml).PageSize = value;
        }

        #endregion

        #region 订单

        /// <summary>
        /// Each order accessor casts to OrderInfo and returns one property. Address, Description
        /// and similar members come back as object, while the time, fees, total and state keep
        /// their own types.
        /// </summary>
        internal static object GetOrderAddress(object order)
        {
            return ((Oblelor.Common.OrderInfo)order).Address;
        }

        internal static object GetOrderDescription(object order)
        {
            return ((Oblelor.Common.OrderInfo)order).Description;
        }

        internal static object GetOrderJCodes(object order)
        {
            return ((Oblelor.Common.OrderInfo)order).JCodes;
        }

        internal static DateTime GetOrderAddTime(object order)
        {
            return ((Oblelor.Common.OrderInfo)order).AddTime;
        }

        internal static object GetOrderPhone(object order)
        {
            return ((Oblelor.Common.OrderInfo)order).Phone;
        }

        internal static object GetOrderTelephone(object order)
        {
            return ((Oblelor.Common.OrderInfo)order).Telephone;
        }

        internal static object GetOrderPostCode(object order)
        {
            return ((Oblelor.Common.OrderInfo)order).PostCode;
        }

        internal static object GetOrderSendType(object order)
        {
            return ((Oblelor.Common.OrderInfo)order).SendType;
        }

        internal static object GetOrderPayType(object order)
        {
            return ((Oblelor.Common.OrderInfo)order).PayType;
        }

        internal static double GetOrderSendFee(object order)
        {
            return ((Oblelor.Common.OrderInfo)order).SendFee;
        }

        /// <summary>
        /// The total is a double, so a caller adding such values gets binary rounding: 0.1 plus 0.2
        /// yields 0.30000000000000004.
        /// </summary>
        internal static double GetOrderTotalPrice(object order)
        {
            return ((Oblelor.Common.OrderInfo)order).TotalPrice;
        }

        internal static Oblelor.Common.OrderStateType GetOrderStateType(object order)
        {
            // The state returned here can be passed to GetOrderStateTypeString to get its text
            // from Orders.GetOrderStateTypeStr.
            return ((Oblelor.Common.OrderInfo)order).OrderStateType;
        }

        internal static object GetOrderStateTypeString(Oblelor.Common.OrderStateType oType)
        {
            return Orders.GetOrderStateTypeStr(oType);
        }

        #endregion

        #region 下载、新闻、产品

        internal static object GetDownShowTitle(object downInfo)
        {
            return ((Oblelor.Common.DownShowInfo)downInfo).Title;
        }

        internal static object GetDownShowDescription(object downInfo)
        {
            return ((Oblelor.Common.DownShowInfo)downInfo).Description;
        }

        internal static int GetDownShowId(object downInfo)
        {
            return ((Oblelor.Common.DownShowInfo)downInfo).ID;
        }

        /// <summary>
        /// The URL builders pass pageID and id unchanged to the matching SiteUrlsHelper method, and
        /// the first argument must be a SiteUrlsHelper.
        /// </summary>
        internal static object BuildDownShowUrl(object siteUrlsHelper, int pageID, int id)
        {
            return ((SiteUrlsHelper)siteUrlsHelper).ShowDownShow(pageID, id);
        }

        internal static int GetNewsShowId(object newInfo)
        {
            return ((Oblelor.Common.NewsShowInfo)newInfo).ID;
        }

        internal static object BuildProductShowUrl(object siteUrlsHelper, int pageID, int id)
        {
            return ((SiteUrlsHelper)siteUrlsHelper).ShowProductShow(pageID, id);
        }

        internal static object BuildNewsShowUrl(object siteUrlsHelper, int pageID, int id)
        {
            return ((SiteUrlsHelper)siteUrlsHelper).ShowNewsShow(pageID, id);
        }

        internal static object GetNewsShowTitle(object newInfo)
        {
            return ((Oblelor.Common.NewsShowInfo)newInfo).Title;
        }

        internal static object GetNewsShowDescription(object newInfo)
        {
            return ((Oblelor.Common.NewsShowInfo)newInfo).Description;
        }

        internal static object GetProductShowTitle(object proInfo)
        {
            return ((Oblelor.Common.ProductShowInfo)proInfo).Title;
        }

        internal static object GetProductShowDescription(object proInfo)
        {
            return ((Oblelor.Common.ProductShowInfo)proInfo).Description;
        }

        internal static int GetProductShowId(object proInfo)
        {
            return ((Oblelor.Common.ProductShowInfo)proInfo).ID;
        }

        #endregion

        #region 网址解析

        internal static bool IsKnownUrl(object value)
        {
            // The value goes to IsRegexMatch without a cast, so any type check is left to that
            // method.
            return IsRegexMatch(value);
        }

        internal static object DecodeUrl(object value)
        {
            return Oblelor.Common.Public.UrlDecode((string)value);
        }

        internal static bool IsNumericValue(object value)
        {
            // The object reaches TypeParse.IsNumeric uncast, so non-string values are passed on
            // too.
            return Oblelor.Common.TypeParse.IsNumeric(value);
        }

        internal static object GetRawRequestUrl(object request)
        {
            // RawUrl is the path and query string as sent, before decoding, so use DecodeUrl when
            // decoded text is needed.
            return ((HttpRequest)request).RawUrl;
        }

        internal static object MatchRegex(object regex, object input)
        {
            // The Match is returned even when nothing matched. Test its Success, for example
            // through IsGroupSuccessful, because Match derives from Group.
            return ((Regex)regex).Match((string)input);
        }

        internal static bool IsGroupSuccessful(object group)
        {
            // A group that took no part in the match reports false here and has an empty Value.
            return ((Group)group).Success;
        }

        #endregion
    }
}
