/*
 * Gives the Apps class a set of small static forwarding methods, each taking and returning object,
 * casting its arguments to the concrete type it needs and making one call into a string,
 * DataTable, StringBuilder, HTTP, configuration or data-provider API. Apart from these single
 * calls, IsRegexMatch builds a case-insensitive Regex from a packed resource string and tests its
 * input through other members of the class. Because every argument is cast on entry, a value of
 * the wrong type fails with InvalidCastException at the wrapper, and a null that reaches an
 * instance call such as ToLower or Substring throws NullReferenceException. The wrappers keep no
 * state: objects returned by one wrapper, such as the configuration from GetBaseSiteConfig or the
 * provider from GetDataProvider, are what later wrappers cast back, and each is marked NoInlining
 * so it stays a distinct call.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using Oblelor.AccessDataProviders;
using Oblelor.Common;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using Oblelor.Common.Config;
using Oblelor.Support;
using Text.Decoding;

namespace Oblelor.Business
{
    /// <summary>
    /// 应用程序操作
    /// </summary>
    public partial class Apps
    {
        /// <summary>
        /// A new Regex is built on every call, so the pattern is parsed each time; its text comes
        /// from resource 100884, read with a fixed key through GetElementAt and interned before
        /// use, and IgnoreCase makes letter case in the input irrelevant.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool IsRegexMatch(object input)
        {
            // If the text read here is null, InternString throws ArgumentNullException before the
            // Regex is built; if it is not a valid pattern, the Regex constructor throws
            // ArgumentException.
            Regex regex = new Regex((string)InternString(GetElementAt(ProcessMemory.LoadResourceString(100884), 747947352)), RegexOptions.IgnoreCase);
            // MatchRegex hands back an object that is cast to Match, so anything else it returns
            // throws InvalidCastException here.
            Match match = (Match)MatchRegex(regex, input);
            return IsGroupSuccessful(match);
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Apps() { bz(this); }
        // Constructor hook: there is nothing to set up before the fields are used.
        private static void bz(object instance) { }
        /// <summary>
        /// DecodeHtmlJson and EncodeHtmlJson form a pair around Public.HtmlJsonDecode and
        /// Public.HtmlJsonEncode, both casting the argument to string first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DecodeHtmlJson(object text) { return Public.HtmlJsonDecode((string)text); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TemplateType GetTemplateType(object info) { return ((TemplateInfo)info).TemplateType; }
        /// <summary>
        /// The data object is passed uncast together with the int key, so any type check on data
        /// happens inside PackedStringReader.ReadPackedString rather than here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetElementAt(object data, int key) { return PackedStringReader.ReadPackedString(data, key); }
        /// <summary>
        /// string.Intern returns the pooled instance for equal text, so two interned results with
        /// the same characters are the same reference; a null argument throws
        /// ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object InternString(object text) { return string.Intern((string)text); }
        /// <summary>
        /// string.Concat treats a null argument as empty text, so ConcatStrings(null, "a") yields
        /// "a" rather than throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second) { return string.Concat((string)first, (string)second); }
        /// <summary>
        /// The returned object is what GetTemplatePath, GetSmallPhotoPath, GetFilePath,
        /// GetDemoHost, GetUserHost and SaveSiteConfig cast back to SiteBaseConfigInfo; passing any
        /// other object to them throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBaseSiteConfig() { return SiteBaseConfigs.GetBaseConfig(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTemplatePath(object config) { return ((SiteBaseConfigInfo)config).TemplatePath; }
        /// <summary>
        /// Only placeholders {0} and {1} can be filled; a placeholder index of 2 or more in the
        /// format throws FormatException, and a null format throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatTwoArgs(object format, object arg0, object arg1) { return string.Format((string)format, arg0, arg1); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MapServerPath(object path) { return SiteHelper.MapPath((string)path); }
        /// <summary>
        /// The encoding is an int handed to FileSystem.WriteFile unchanged; ReadFileText takes the
        /// same kind of value for reading.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteFileText(object path, object content, int encoding) { FileSystem.WriteFile((string)path, (string)content, encoding); }
        /// <summary>
        /// The provider returned here is what GetTemplateInfoOfType and every Update and Delete
        /// wrapper below cast back to DataProvider.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataProvider() { return DatabaseProvider.GetInstance(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTemplateInfoOfType(object provider, TemplateType templateType) { return ((DataProvider)provider).GetTemplateInfoByType(templateType); }
        /// <summary>
        /// IsAlwaysTrue and IsAlwaysFalse return constants; NoInlining keeps each a real call
        /// rather than letting the runtime inline the constant into the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAlwaysTrue() { return true; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAlwaysFalse() { return false; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EncodeHtmlJson(object text) { return Public.HtmlJsonEncode((string)text); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadFileText(object path, int encoding) { return FileSystem.ReadFile((string)path, encoding); }
        /// <summary>
        /// ToLower follows the current culture's casing rules, so the same text can lower-case
        /// differently on servers with different cultures.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToLowerCase(object text) { return ((string)text).ToLower(); }
        /// <summary>
        /// IndexOf(string) compares with the current culture and returns -1 when value is absent
        /// and 0 when value is empty; for example IndexOfText("a.jpg", ".") gives 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfText(object text, object value) { return ((string)text).IndexOf((string)value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSiteUrl() { return SiteHelper.SiteUrl; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSmallPhotoPath(object config) { return ((SiteBaseConfigInfo)config).SmallPhotoPath; }
        /// <summary>
        /// Only placeholders {0} to {2} can be filled; a higher index in the format throws
        /// FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatThreeArgs(object format, object arg0, object arg1, object arg2) { return string.Format((string)format, arg0, arg1, arg2); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFileExtension(object fileName) { return Public.GetExtension((string)fileName); }
        /// <summary>
        /// Casts to string and forwards to CheckIsPhoto of this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsPhotoFile(object fileName) { return CheckIsPhoto((string)fileName); }
        /// <summary>
        /// Combined with SubstringFrom this takes the text after the last separator: for
        /// "img/a.jpg" and "/", LastIndexOfText gives 3 and SubstringFrom(text, 4) gives "a.jpg".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int LastIndexOfText(object text, object value) { return ((string)text).LastIndexOf((string)value); }
        /// <summary>
        /// Substring throws ArgumentOutOfRangeException when startIndex is negative or beyond the
        /// length, while startIndex equal to the length gives an empty string; a -1 from a failed
        /// LastIndexOfText plus one gives 0, the whole text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringFrom(object text, int startIndex) { return ((string)text).Substring(startIndex); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFilePath(object config) { return ((SiteBaseConfigInfo)config).FilePath; }
        /// <summary>
        /// The ids reach the provider as one string and the int result is returned as the provider
        /// gives it; the news and down-show wrappers below follow the same shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int UpdateProductShowClassId(object provider, int classId, object ids) { return ((DataProvider)provider).UpdateProductShowInfoClassID(classId, (string)ids); }
        /// <summary>
        /// int.Parse throws FormatException for non-numeric text, OverflowException outside the
        /// Int32 range and ArgumentNullException for null; "42" gives 42 while "4.2" throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ParseInt(object text) { return int.Parse((string)text); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteProductShowByIds(object provider, object ids) { ((DataProvider)provider).DelProductShowInfoByIds((string)ids); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int UpdateProductShowRecommendType(object provider, RecommendType recommendType, object ids) { return ((DataProvider)provider).UpdateProductShowInfoRecommendType(recommendType, (string)ids); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int UpdateProductShowGoodType(object provider, GoodType goodType, object ids) { return ((DataProvider)provider).UpdateProductShowInfoGoodType(goodType, (string)ids); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int UpdateProductShowNewType(object provider, NewType newType, object ids) { return ((DataProvider)provider).UpdateProductShowInfoNewType(newType, (string)ids); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetProductClassId(object info) { return ((ProductClassInfo)info).ClassID; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProductClassName(object info) { return ((ProductClassInfo)info).ClassName; }
        /// <summary>
        /// The DataRow indexer by name throws ArgumentException when the row's table has no column
        /// of that name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowValue(object row, object columnName, object value) { ((DataRow)row)[(string)columnName] = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRows(object table) { return ((DataTable)table).Rows; }
        /// <summary>
        /// A row created by another table's NewRow throws ArgumentException here, and adding the
        /// same row twice also throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddRow(object rows, object row) { ((DataRowCollection)rows).Add((DataRow)row); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetProductSubCount(object info) { return ((ProductClassInfo)info).SubCount; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetProductOrderId(object info) { return ((ProductClassInfo)info).OrderID; }
        /// <summary>
        /// NewRow gives a detached row shaped by the table's current columns, so columns must be
        /// added through GetColumns and AddColumn first; the row only joins the table once AddRow
        /// is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateRow(object table) { return ((DataTable)table).NewRow(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumns(object table) { return ((DataTable)table).Columns; }
        /// <summary>
        /// DataColumnCollection.Add(string) creates a string-typed column and returns it; a name
        /// already in the table throws DuplicateNameException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddColumn(object columns, object columnName) { return ((DataColumnCollection)columns).Add((string)columnName); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int UpdateNewsShowClassId(object provider, int classId, object ids) { return ((DataProvider)provider).UpdateNewsShowInfoClassID(classId, (string)ids); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteNewsShowByIds(object provider, object ids) { ((DataProvider)provider).DelNewsShowInfoByIds((string)ids); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int UpdateNewsShowRecommendType(object provider, RecommendType recommendType, object ids) { return ((DataProvider)provider).UpdateNewsShowInfoRecommendType(recommendType, (string)ids); }
        /// <summary>
        /// String == compares ordinally and case-sensitively, and two nulls count as equal;
        /// AreStringsDifferent is its exact negation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreStringsEqual(object first, object second) { return (string)first == (string)second; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int UpdateDownShowClassId(object provider, int classId, object ids) { return ((DataProvider)provider).UpdateDownShowInfoClassID(classId, (string)ids); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteDownShowByIds(object provider, object ids) { ((DataProvider)provider).DelDownShowInfoByIds((string)ids); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int UpdateDownShowRecommendType(object provider, RecommendType recommendType, object ids) { return ((DataProvider)provider).UpdateDownShowInfoRecommendType(recommendType, (string)ids); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDemoHost(object config) { return ((SiteBaseConfigInfo)config).DemoHost; }
        /// <summary>
        /// HttpContext.Current is null outside a request, and GetRequest then throws
        /// NullReferenceException on the cast result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHttpContext() { return HttpContext.Current; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRequest(object context) { return ((HttpContext)context).Request; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRequestUrl(object request) { return ((HttpRequest)request).Url; }
        /// <summary>
        /// Uri.Host holds the host name alone, without scheme, port or path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUriHost(object uri) { return ((Uri)uri).Host; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetNewsClassId(object info) { return ((NewsClassInfo)info).ClassID; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetNewsSubCount(object info) { return ((NewsClassInfo)info).SubCount; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetNewsOrderId(object info) { return ((NewsClassInfo)info).OrderID; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNewsClassName(object info) { return ((NewsClassInfo)info).ClassName; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDownClassId(object info) { return ((DownClassInfo)info).ClassID; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDownClassName(object info) { return ((DownClassInfo)info).ClassName; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDownSubCount(object info) { return ((DownClassInfo)info).SubCount; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDownOrderId(object info) { return ((DownClassInfo)info).OrderID; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPageContent2(object info) { return ((PageInfo)info).PageContent; }
        /// <summary>
        /// StringBuilder.Append and the AppendFormat wrappers return the same builder they were
        /// given, so the results can be chained or ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendText(object builder, object text) { return ((StringBuilder)builder).Append((string)text); }
        /// <summary>
        /// Replace is ordinal; a null or empty oldValue throws, and a null newValue removes every
        /// occurrence.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceText(object text, object oldValue, object newValue) { return ((string)text).Replace((string)oldValue, (string)newValue); }
        /// <summary>
        /// The list must be exactly a List&lt;PayInfo&gt;; any other collection type throws
        /// InvalidCastException, and CountSends keeps the same rule for List&lt;SendInfo&gt;.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CountPays(object list) { return ((List<PayInfo>)list).Count; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPayName(object info) { return ((PayInfo)info).PayName; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPayDescription(object info) { return ((PayInfo)info).Description; }
        /// <summary>
        /// AppendFormat fills placeholders {0} to {2}; a higher index throws FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendFormatThree(object builder, object format, object arg0, object arg1, object arg2) { return ((StringBuilder)builder).AppendFormat((string)format, arg0, arg1, arg2); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSendName(object info) { return ((SendInfo)info).SendName; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSendFee(object info) { return ((SendInfo)info).SendFee; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSendDescription(object info) { return ((SendInfo)info).Description; }
        /// <summary>
        /// The args object is cast to object[], so array covariance lets a string[] through, while
        /// a List or any non-array throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendFormatArray(object builder, object format, object args) { return ((StringBuilder)builder).AppendFormat((string)format, (object[])args); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CountSends(object list) { return ((List<SendInfo>)list).Count; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUserName(object info) { return ((UserInfo)info).UserName; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendFormatOne(object builder, object format, object arg0) { return ((StringBuilder)builder).AppendFormat((string)format, arg0); }
        /// <summary>
        /// GetCurrentUser, CheckRegisterLogin and GetBuyCartTotal take no arguments and forward
        /// straight to the session and user helpers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentUser() { return SessionStrategy.GetCurrentUserInfo(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CheckRegisterLogin() { Users.CheckRegisterLogin(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBuyCartTotal() { return SessionStrategy.GetBuyCartTotalPrice(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSiteUrlList() { return ConfigHelper.GetSiteUrls(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPageUrlByType(object helper, PageType pType) { return ((SiteUrlsHelper)helper).ShowPageByType(pType); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendFormatTwo(object builder, object format, object arg0, object arg1) { return ((StringBuilder)builder).AppendFormat((string)format, arg0, arg1); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBuyCartTitle(object info) { return ((JsonBuyCartInfo)info).Title; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBuyCartSinglePrice(object info) { return ((JsonBuyCartInfo)info).SinglePrice; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetBuyCartCount(object info) { return ((JsonBuyCartInfo)info).Count; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBuyCartItemPrice(object info) { return ((JsonBuyCartInfo)info).ItemPrice; }
        /// <summary>
        /// GetForwardedValueOne, Two and Three return the results of BuildOrderPageHtml,
        /// RenderPageHtml and RenderPageText of this class unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetForwardedValueOne() { return BuildOrderPageHtml(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCompanyName(object info) { return ((UserInfo)info).CompanyName; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUserSiteUrl(object info) { return ((UserInfo)info).SiteUrl; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUserEmail(object info) { return ((UserInfo)info).Email; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUserQq(object info) { return ((UserInfo)info).QQ; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUserMsn(object info) { return ((UserInfo)info).Msn; }
        /// <summary>
        /// As with AppendFormatArray, a string[] passes the object[] cast through array covariance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatArray(object format, object args) { return string.Format((string)format, (object[])args); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetUserLoginDate(object info) { return ((UserInfo)info).LoginDate; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUserLogIp(object info) { return ((UserInfo)info).LogIP; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static GroupType GetUserGroupType(object info) { return ((UserInfo)info).GroupType; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetForwardedValueTwo() { return RenderPageHtml(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static PageType GetPageType(object info) { return ((PageInfo)info).PageType; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetForwardedValueThree() { return RenderPageText(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndResponse(object text) { ResponseHelper.WriteEnd((string)text); }
        /// <summary>
        /// EndsWith(string) compares with the current culture, and a null value throws
        /// ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool EndsWithText(object text, object value) { return ((string)text).EndsWith((string)value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreStringsDifferent(object first, object second) { return (string)first != (string)second; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetServerVariables(object request) { return ((HttpRequest)request).ServerVariables; }
        /// <summary>
        /// NameValueCollection.Get returns null for a missing name and joins several values stored
        /// under one name with commas.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNameValue(object collection, object name) { return ((NameValueCollection)collection).Get((string)name); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUserHost(object config) { return ((SiteBaseConfigInfo)config).UserHost; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DecryptText(object text, object key) { return Public.Decrypt((string)text, (string)key); }
        /// <summary>
        /// A null or empty separator array splits on whitespace, and adjacent separators leave
        /// empty entries: "a,,b" split on ',' gives "a", "" and "b".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitText(object text, object separators) { return ((string)text).Split((char[])separators); }
        /// <summary>
        /// Casts to Asyncs and forwards both strings to UpdateServerAsync; the wrapper itself
        /// returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunServerUpdate(object asyncs, object first, object second) { ((Asyncs)asyncs).UpdateServerAsync((string)first, (string)second); }
        /// <summary>
        /// The bool from SiteBaseConfigs.SaveConfig is returned as given; the object must be a
        /// SiteBaseConfigInfo, such as one from GetBaseSiteConfig.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool SaveSiteConfig(object config) { return SiteBaseConfigs.SaveConfig((SiteBaseConfigInfo)config); }
        /// <summary>
        /// Reads Message from any Exception subtype; a null argument throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object exception) { return ((Exception)exception).Message; }
    }
}
