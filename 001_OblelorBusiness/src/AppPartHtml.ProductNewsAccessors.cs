/*
 * Adapts untyped arguments to the site's HTML rendering: each method takes its inputs as object,
 * casts them to the concrete type it expects, then reads or writes one property or forwards to one
 * helper call. The getters cover product-list, product-show, news-class and news-list part
 * settings, product and news records, and list counts; the setters write paging and URL-rewrite
 * options onto a PageHtml, so a caller can copy paging labels and page size from a part's settings
 * onto a page before rendering it. The AppendFormatted and AppendText methods wrap StringBuilder,
 * and the remaining methods pass through to URL building, query-string reading, trimming and date
 * formatting.
 */
using System;
using System.Text;
using System.Web;
using Oblelor.Common;
using Oblelor.AccessDataProviders;
using System.Collections.Generic;

namespace Oblelor.Business
{
	public partial class AppPartHtml
	{
		/// <summary>
		/// The argument must be a PartProductListInfo at runtime; any other type throws
		/// InvalidCastException, and null throws NullReferenceException on the property read. The
		/// other PartProductListInfo getters below follow the same rule.
		/// </summary>
		internal static int GetScrollWidth(object info)
		{
			return ((PartProductListInfo)info).ScrollWidth;
		}

		internal static int GetScrollHeight(object info)
		{
			return ((PartProductListInfo)info).ScrollHeight;
		}

		/// <summary>
		/// Returns the same StringBuilder that AppendFormat returns, as object, so calls can be
		/// chained after a cast back. A placeholder index above {1} in the format throws
		/// FormatException, and a null format throws ArgumentNullException.
		/// </summary>
		internal static object AppendFormattedPair(object builder, object format, object arg0, object arg1)
		{
			return ((StringBuilder)builder).AppendFormat((string)format, arg0, arg1);
		}

		/// <summary>
		/// Only {0} may appear in the format here; a {1} throws FormatException because just one
		/// argument is passed.
		/// </summary>
		internal static object AppendFormattedOne(object builder, object format, object arg0)
		{
			return ((StringBuilder)builder).AppendFormat((string)format, arg0);
		}

		internal static int GetScrollDistance(object info)
		{
			return ((PartProductListInfo)info).ScrollDistance;
		}

		/// <summary>
		/// The text is cast to string, so a null text casts cleanly and is passed on to Append,
		/// while a non-string value throws InvalidCastException.
		/// </summary>
		internal static object AppendText(object builder, object text)
		{
			return ((StringBuilder)builder).Append((string)text);
		}

		internal static int GetScrollType(object info)
		{
			return ((PartProductListInfo)info).ScrollType;
		}

		internal static int GetScrollArrow(object info)
		{
			return ((PartProductListInfo)info).ScrollArrow;
		}

		internal static bool IsScrollEnabled(object info)
		{
			return ((PartProductListInfo)info).EnableScroll;
		}

		/// <summary>
		/// Returns whatever PageHtml.RenderContents produces, as object; page settings such as the
		/// paging texts and URL-rewrite fields should be set through the setters below first.
		/// </summary>
		internal static object RenderPageContents(object page)
		{
			return ((PageHtml)page).RenderContents();
		}

		/// <summary>
		/// Setters take the PageHtml as object and assign to it in place; they return nothing, so
		/// the caller keeps its own reference to the page.
		/// </summary>
		internal static void SetUrlRewriteEnabled(object page, bool value)
		{
			((PageHtml)page).EnableUrlReWrite = value;
		}

		/// <summary>
		/// The url argument is cast to string, so null is stored as null and a non-string value
		/// throws InvalidCastException. SetNewUrl below follows the same rule.
		/// </summary>
		internal static void SetOldUrl(object page, object url)
		{
			((PageHtml)page).OldUrl = (string)url;
		}

		internal static void SetNewUrl(object page, object url)
		{
			((PageHtml)page).NewUrl = (string)url;
		}

		/// <summary>
		/// Paging label getters read PartProductListInfo, and each has a matching setter on
		/// PageHtml with the same property name, letting settings move straight from a part to a
		/// page.
		/// </summary>
		internal static object GetNextPagesText(object info)
		{
			return ((PartProductListInfo)info).NextPagesText;
		}

		internal static void SetNextPagesText(object page, object text)
		{
			((PageHtml)page).NextPagesText = (string)text;
		}

		internal static object GetPrevPagesText(object info)
		{
			return ((PartProductListInfo)info).PrevPagesText;
		}

		internal static void SetPrevPagesText(object page, object text)
		{
			((PageHtml)page).PrevPagesText = (string)text;
		}

		internal static object GetLastPageText(object info)
		{
			return ((PartProductListInfo)info).LastPageText;
		}

		internal static void SetLastPageText(object page, object text)
		{
			((PageHtml)page).LastPageText = (string)text;
		}

		internal static object GetFirstPageText(object info)
		{
			return ((PartProductListInfo)info).FirstPageText;
		}

		internal static void SetFirstPageText(object page, object text)
		{
			((PageHtml)page).FirstPageText = (string)text;
		}

		/// <summary>
		/// Page size is read as an int, and SetPageSize takes an int, so no cast is applied to the
		/// value on its way between part and page.
		/// </summary>
		internal static int GetPageSize(object info)
		{
			return ((PartProductListInfo)info).PageSize;
		}

		internal static void SetPageSize(object page, int value)
		{
			((PageHtml)page).PageSize = value;
		}

		internal static object GetPageDescriptionText(object info)
		{
			return ((PartProductListInfo)info).PageDescriptionText;
		}

		internal static void SetPageDescriptionText(object page, object text)
		{
			((PageHtml)page).PageDescriptionText = (string)text;
		}

		/// <summary>
		/// Record count has no matching getter here; the caller supplies it, for example from
		/// GetProductCount or GetNewsShowCount.
		/// </summary>
		internal static void SetRecordCount(object page, int value)
		{
			((PageHtml)page).RecordCount = value;
		}

		/// <summary>
		/// Reads the EnablePage flag, which the caller can test to decide whether to set up paging
		/// on the page at all.
		/// </summary>
		internal static bool IsPageEnabled(object info)
		{
			return ((PartProductListInfo)info).EnablePage;
		}

		/// <summary>
		/// Product accessors take a ProductShowInfo record, not the part settings; passing a
		/// PartProductListInfo here throws InvalidCastException.
		/// </summary>
		internal static object GetProductDescription(object product)
		{
			return ((ProductShowInfo)product).Description;
		}

		internal static int GetModId(object info)
		{
			return ((PartProductListInfo)info).ModID;
		}

		/// <summary>
		/// Price comes back as a double, unlike most getters here, which return reference values as
		/// object.
		/// </summary>
		internal static double GetProductPrice(object product)
		{
			return ((ProductShowInfo)product).Price;
		}

		internal static int GetProductId(object product)
		{
			return ((ProductShowInfo)product).ID;
		}

		internal static object GetProductTitle(object product)
		{
			return ((ProductShowInfo)product).Title;
		}

		internal static bool IsBuyEnabled(object info)
		{
			return ((PartProductListInfo)info).EnableBuy;
		}

		internal static int GetLinkPageId(object info)
		{
			return ((PartProductListInfo)info).LinkPageID;
		}

		/// <summary>
		/// Forwards the link page id and product id to SiteUrlsHelper.ShowProductShow; for example
		/// GetLinkPageId(info) and GetProductId(product) supply the two ints.
		/// </summary>
		internal static object GetProductShowUrl(object urls, int pageID, int id)
		{
			return ((SiteUrlsHelper)urls).ShowProductShow(pageID, id);
		}

		internal static int GetShowNameCount(object info)
		{
			return ((PartProductListInfo)info).ShowNameCount;
		}

		/// <summary>
		/// Forwards to Public.StringTrim with the text cast to string; the length can come from
		/// GetShowNameCount.
		/// </summary>
		internal static object TrimString(object text, int length)
		{
			return Public.StringTrim((string)text, length);
		}

		internal static object GetProductPhoto(object product)
		{
			return ((ProductShowInfo)product).Photo;
		}

		/// <summary>
		/// The value is returned as object without conversion; GetProductImgString later casts it
		/// to string, so it only works there if the stored value is a string or null.
		/// </summary>
		internal static object GetPhotoWidth(object info)
		{
			return ((PartProductListInfo)info).PhotoWidth;
		}

		internal static object GetPhotoHeight(object info)
		{
			return ((PartProductListInfo)info).PhotoHeight;
		}

		/// <summary>
		/// All three arguments are cast to string before GetImgProductStr is called, so photo,
		/// width and height must each be a string or null at runtime.
		/// </summary>
		internal static object GetProductImgString(object photo, object width, object height)
		{
			return GetImgProductStr((string)photo, (string)width, (string)height);
		}

		internal static object GetCellHeight3(object info)
		{
			return ((PartProductListInfo)info).CellHeight;
		}

		internal static object GetCellBgImage(object info)
		{
			return ((PartProductListInfo)info).CellBgImg;
		}

		internal static object GetTitlePreImage(object info)
		{
			return ((PartProductListInfo)info).TitlePreImg;
		}

		internal static object GetTableBorderColor2(object info)
		{
			return ((PartProductListInfo)info).TableBorderColor;
		}

		internal static object GetTableBgColor(object info)
		{
			return ((PartProductListInfo)info).TableBgColor;
		}

		internal static object GetCellBorderColor(object info)
		{
			return ((PartProductListInfo)info).CellBorderColor;
		}

		internal static object GetCellBgColor2(object info)
		{
			return ((PartProductListInfo)info).CellBgColor;
		}

		internal static int GetShowCols(object info)
		{
			return ((PartProductListInfo)info).ShowCols;
		}

		/// <summary>
		/// The argument must be a List&lt;ProductShowInfo&gt; or a subclass of it; an array or
		/// other collection throws InvalidCastException. The count can be fed to SetRecordCount.
		/// </summary>
		internal static int GetProductCount(object list)
		{
			return ((List<ProductShowInfo>)list).Count;
		}

		internal static int GetShowCount(object info)
		{
			return ((PartProductListInfo)info).ShowCount;
		}

		internal static object GetClassIds2(object info)
		{
			return ((PartProductListInfo)info).ClassIds;
		}

		/// <summary>
		/// Reads a query-string value by key through RequestHelper; the key is cast to string
		/// first.
		/// </summary>
		internal static object GetQueryString(object key)
		{
			return RequestHelper.GetStringQueryString((string)key);
		}

		internal static int GetShowClassType2(object info)
		{
			return ((PartProductListInfo)info).ShowClassType;
		}

		/// <summary>
		/// Integer counterpart of GetQueryString; whatever RequestHelper.GetIntQueryString returns
		/// for a key is passed through unchanged.
		/// </summary>
		internal static int GetQueryInt(object key)
		{
			return RequestHelper.GetIntQueryString((string)key);
		}

		internal static bool IsNewItem(object info)
		{
			return ((PartProductListInfo)info).IsNew;
		}

		internal static bool IsGoodItem(object info)
		{
			return ((PartProductListInfo)info).IsGood;
		}

		/// <summary>
		/// From here, several getters cast to PartProductShowInfo, the single-product settings,
		/// rather than PartProductListInfo; IsProductBuyEnabled and IsBuyEnabled read the same flag
		/// name from these two different types.
		/// </summary>
		internal static int GetTextStyleId2(object info)
		{
			return ((PartProductShowInfo)info).TextStyleID;
		}

		internal static bool IsProductBuyEnabled(object info)
		{
			return ((PartProductShowInfo)info).EnableBuy;
		}

		/// <summary>
		/// Three-argument form; format placeholders {0} to {2} are valid, and a higher index throws
		/// FormatException.
		/// </summary>
		internal static object AppendFormattedThree(object builder, object format, object arg0, object arg1, object arg2)
		{
			return ((StringBuilder)builder).AppendFormat((string)format, arg0, arg1, arg2);
		}

		internal static object GetProductContent(object product)
		{
			return ((ProductShowInfo)product).ProductContent;
		}

		internal static object GetTableBgImage(object info)
		{
			return ((PartProductShowInfo)info).TableBgImg;
		}

		internal static object GetProductTableBorderColor(object info)
		{
			return ((PartProductShowInfo)info).TableBorderColor;
		}

		internal static object GetProductTableBgColor(object info)
		{
			return ((PartProductShowInfo)info).TableBgColor;
		}

		/// <summary>
		/// Returns the DataProvider result as object; the caller casts it back to the type
		/// GetProductShowInfoByTop produces.
		/// </summary>
		internal static object GetTopProductShows(object provider)
		{
			return ((DataProvider)provider).GetProductShowInfoByTop();
		}

		/// <summary>
		/// Looks up a single product record by id through the DataProvider, returned as object.
		/// </summary>
		internal static object GetProductShowById(object provider, int id)
		{
			return ((DataProvider)provider).GetProductShowInfoByID(id);
		}

		/// <summary>
		/// News-class getters cast to PartNewsClassInfo; individual class records use
		/// NewsClassInfo, as in GetNewsClassId and GetNewsClassName.
		/// </summary>
		internal static object GetNewsClassIds(object info)
		{
			return ((PartNewsClassInfo)info).ClassIds;
		}

		internal static int GetNewsTextStyleId(object info)
		{
			return ((PartNewsClassInfo)info).TextStyleID;
		}

		internal static int GetNewsClassLinkPageId(object info)
		{
			return ((PartNewsClassInfo)info).LinkPageID;
		}

		/// <summary>
		/// The class id read here, together with GetNewsClassLinkPageId, gives the two ints that
		/// GetNewsListUrl passes to SiteUrlsHelper.ShowNewsList.
		/// </summary>
		internal static int GetNewsClassId(object newsClass)
		{
			return ((NewsClassInfo)newsClass).ClassID;
		}

		internal static object GetNewsListUrl(object urls, int pageID, int classID)
		{
			return ((SiteUrlsHelper)urls).ShowNewsList(pageID, classID);
		}

		internal static object GetNewsClassName(object newsClass)
		{
			return ((NewsClassInfo)newsClass).ClassName;
		}

		internal static object GetNewsTitlePreImage(object info)
		{
			return ((PartNewsClassInfo)info).TitlePreImg;
		}

		internal static object GetNewsCellBgImage(object info)
		{
			return ((PartNewsClassInfo)info).CellBgImg;
		}

		internal static object GetNewsCellHeight(object info)
		{
			return ((PartNewsClassInfo)info).CellHeight;
		}

		/// <summary>
		/// Returns the AlignType enum value directly, so no cast is needed by the caller.
		/// </summary>
		internal static AlignType GetNewsAlignType(object info)
		{
			return ((PartNewsClassInfo)info).AlignType;
		}

		internal static int GetNewsShowCols(object info)
		{
			return ((PartNewsClassInfo)info).ShowCols;
		}

		internal static object GetNewsTableWidth(object info)
		{
			return ((PartNewsClassInfo)info).TableWidth;
		}

		/// <summary>
		/// Requires a List&lt;NewsClassInfo&gt; or a subclass of it; a list of another element type
		/// throws InvalidCastException.
		/// </summary>
		internal static int GetNewsClassCount(object list)
		{
			return ((List<NewsClassInfo>)list).Count;
		}

		/// <summary>
		/// News-list getters from here cast to PartNewsListInfo and mirror the product-list scroll,
		/// paging and layout getters one for one.
		/// </summary>
		internal static bool IsNewsRecommended(object info)
		{
			return ((PartNewsListInfo)info).IsRecommend;
		}

		internal static int GetNewsListTextStyleId(object info)
		{
			return ((PartNewsListInfo)info).TextStyleID;
		}

		internal static int GetNewsScrollWidth(object info)
		{
			return ((PartNewsListInfo)info).ScrollWidth;
		}

		internal static int GetNewsScrollHeight(object info)
		{
			return ((PartNewsListInfo)info).ScrollHeight;
		}

		internal static int GetNewsScrollDistance(object info)
		{
			return ((PartNewsListInfo)info).ScrollDistance;
		}

		internal static int GetNewsScrollType(object info)
		{
			return ((PartNewsListInfo)info).ScrollType;
		}

		internal static int GetNewsScrollArrow(object info)
		{
			return ((PartNewsListInfo)info).ScrollArrow;
		}

		internal static bool IsNewsScrollEnabled(object info)
		{
			return ((PartNewsListInfo)info).EnableScroll;
		}

		internal static object GetNewsLastPageText(object info)
		{
			return ((PartNewsListInfo)info).LastPageText;
		}

		internal static object GetNewsPrevPagesText(object info)
		{
			return ((PartNewsListInfo)info).PrevPagesText;
		}

		internal static object GetNewsPageDescriptionText(object info)
		{
			return ((PartNewsListInfo)info).PageDescriptionText;
		}

		internal static object GetNewsFirstPageText(object info)
		{
			return ((PartNewsListInfo)info).FirstPageText;
		}

		internal static object GetNewsNextPagesText(object info)
		{
			return ((PartNewsListInfo)info).NextPagesText;
		}

		internal static int GetNewsPageSize(object info)
		{
			return ((PartNewsListInfo)info).PageSize;
		}

		internal static bool IsNewsPageEnabled(object info)
		{
			return ((PartNewsListInfo)info).EnablePage;
		}

		/// <summary>
		/// The integer style read here is the first argument of FormatNewsDateTime, paired with the
		/// record's AddTime from GetNewsAddTime.
		/// </summary>
		internal static int GetNewsDateTimeType(object info)
		{
			return ((PartNewsListInfo)info).DateTimeType;
		}

		internal static DateTime GetNewsAddTime(object news)
		{
			return ((NewsShowInfo)news).AddTime;
		}

		/// <summary>
		/// Passes the style and time straight to GetDataTimeStr; no cast is involved because both
		/// arguments are already typed.
		/// </summary>
		internal static object FormatNewsDateTime(int dateTimeType, DateTime dt)
		{
			return GetDataTimeStr(dateTimeType, dt);
		}

		internal static object GetNewsDescription(object news)
		{
			return ((NewsShowInfo)news).Description;
		}

		internal static int GetNewsModId(object info)
		{
			return ((PartNewsListInfo)info).ModID;
		}

		internal static int GetNewsShowNameCount(object info)
		{
			return ((PartNewsListInfo)info).ShowNameCount;
		}

		internal static object GetNewsTitle(object news)
		{
			return ((NewsShowInfo)news).Title;
		}

		internal static object GetNewsPhoto(object news)
		{
			return ((NewsShowInfo)news).Photo;
		}

		internal static object GetNewsPhotoWidth(object info)
		{
			return ((PartNewsListInfo)info).PhotoWidth;
		}

		internal static object GetNewsPhotoHeight(object info)
		{
			return ((PartNewsListInfo)info).PhotoHeight;
		}

		internal static int GetNewsListLinkPageId(object info)
		{
			return ((PartNewsListInfo)info).LinkPageID;
		}

		internal static int GetNewsId(object news)
		{
			return ((NewsShowInfo)news).ID;
		}

		/// <summary>
		/// Same shape as GetProductShowUrl, but calls SiteUrlsHelper.ShowNewsShow with the news
		/// list's link page id and the news id.
		/// </summary>
		internal static object GetNewsShowUrl(object urls, int pageID, int id)
		{
			return ((SiteUrlsHelper)urls).ShowNewsShow(pageID, id);
		}

		internal static object GetNewsListCellHeight(object info)
		{
			return ((PartNewsListInfo)info).CellHeight;
		}

		internal static object GetNewsListCellBgImage(object info)
		{
			return ((PartNewsListInfo)info).CellBgImg;
		}

		internal static object GetNewsListTitlePreImage(object info)
		{
			return ((PartNewsListInfo)info).TitlePreImg;
		}

		internal static object GetNewsListTableBgColor(object info)
		{
			return ((PartNewsListInfo)info).TableBgColor;
		}

		internal static object GetNewsListCellBorderColor(object info)
		{
			return ((PartNewsListInfo)info).CellBorderColor;
		}

		internal static object GetNewsListTableBorderColor(object info)
		{
			return ((PartNewsListInfo)info).TableBorderColor;
		}

		internal static object GetNewsListCellBgColor(object info)
		{
			return ((PartNewsListInfo)info).CellBgColor;
		}

		internal static int GetNewsListShowCols(object info)
		{
			return ((PartNewsListInfo)info).ShowCols;
		}
		
		/// <summary>
		/// Requires a List&lt;NewsShowInfo&gt; or a subclass of it, despite reading like a part
		/// setting; it returns the list's Count, usable with SetRecordCount.
		/// </summary>
		internal static int GetNewsShowCount(object list)
		{
			return ((List<NewsShowInfo>)list).Count;
		}
	}
}
