/*
 * Collects the one-line static helpers that the AppPartHtml part builders call instead of working
 * with strings, configuration, the data provider and the part settings types directly. Each helper
 * takes its inputs as object and casts them to the one type it expects. It then forwards to a
 * framework string method, a site helper or a property, so builders can pass values around untyped
 * and recover a type only where a result is used. Text comes out of GetIndexedValue and goes
 * through InternString, and the string helpers then format or join it. The getters further down
 * each read one field from a part settings object, a record or a list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Oblelor.Common;
using Oblelor.Common.Config;
using Oblelor.AccessDataProviders;

namespace Oblelor.Business
{
	public partial class AppPartHtml
	{
		/// <summary>
		/// The helpers the part builders call, in the form of those in AppPartHtml.ProductNewsAccessors: each takes
		/// object and casts to one fixed type, so any other type throws InvalidCastException.
		/// </summary>
		internal static object GetIndexedValue(object data, int key) { return global::Text.Decoding.PackedStringReader.ReadPackedString(data, key); }
		/// <summary>
		/// string.Intern returns the pooled instance equal to the text, so two calls with equal
		/// text give back the same reference. A null argument makes string.Intern throw
		/// ArgumentNullException.
		/// </summary>
		internal static object InternString(object text) { return string.Intern((string)text); }
		/// <summary>
		/// The string overload of string.Concat treats a null argument as an empty string, so
		/// ConcatStrings(null, "a") yields "a"; only a non-string argument throws, and it does so
		/// at the cast.
		/// </summary>
		internal static object ConcatStrings(object first, object second) { return string.Concat((string)first, (string)second); }
		internal static object ConcatThreeStrings(object first, object second, object third) { return string.Concat((string)first, (string)second, (string)third); }
		/// <summary>
		/// Follows the same null rule as ConcatStrings: each null part adds nothing, so the result
		/// is the non-null parts joined in argument order.
		/// </summary>
		internal static object ConcatFourStrings(object first, object second, object third, object fourth) { return string.Concat((string)first, (string)second, (string)third, (string)fourth); }
		/// <summary>
		/// Unlike ConcatStrings, this calls the object overload of string.Concat, which uses each
		/// argument's ToString text and maps null to empty. An int 5 and a string "px" therefore
		/// combine to "5px" without any cast failing.
		/// </summary>
		internal static object CombineStrings(object first, object second) { return string.Concat(first, second); }
		/// <summary>
		/// FormatString, FormatSingle and FormatWithArg all run the same one-argument
		/// string.Format. The format must be a non-null string, and any placeholder above {0} makes
		/// string.Format throw FormatException because only one argument is supplied.
		/// </summary>
		internal static object FormatString(object format, object arg0) { return string.Format((string)format, arg0); }
		internal static object FormatSingle(object format, object arg0) { return string.Format((string)format, arg0); }
		internal static object FormatWithArg(object format, object arg0) { return string.Format((string)format, arg0); }
		/// <summary>
		/// Despite its name, this supplies two arguments, so the format may use {0} and {1}.
		/// GetPartDownListHtml passes the table background colour style and then the table border
		/// style.
		/// </summary>
		internal static object FormatMessageTriple(object format, object arg0, object arg1) { return string.Format((string)format, arg0, arg1); }
		/// <summary>
		/// Supplies three arguments after the format, filling {0} to {2}. The download list's
		/// second layout passes image html, show url and date text in that order.
		/// </summary>
		internal static object FormatFourArgs(object format, object arg0, object arg1, object arg2) { return string.Format((string)format, arg0, arg1, arg2); }
		/// <summary>
		/// The object[] cast makes the array itself the argument list, so element k fills
		/// placeholder {k}; with new object[] { a, b, c } the format may use {0} to {2}. Passing
		/// the same array through a one-argument helper would instead bind the whole array to {0},
		/// because that call resolves to the single-object overload.
		/// </summary>
		internal static object FormatWithArray(object format, object args) { return string.Format((string)format, (object[])args); }
		/// <summary>
		/// Appends to the given builder in place and returns that same StringBuilder, so the result
		/// can be ignored or chained. The array is the argument list, as in FormatWithArray.
		/// </summary>
		internal static object AppendFormattedText(object builder, object format, object args) { return ((StringBuilder)builder).AppendFormat((string)format, (object[])args); }
		/// <summary>
		/// The string == operator compares contents ordinally, so two distinct instances with the
		/// same characters are equal, and null equals only null. GetPartDownListHtml uses this to
		/// test against string.Empty, so a null value there counts as not empty.
		/// </summary>
		internal static bool StringsEqual(object first, object second) { return (string)first == (string)second; }
		internal static bool StringsDiffer(object first, object second) { return (string)first != (string)second; }
		/// <summary>
		/// EndsWith(string) without a comparison argument compares using the current culture, so
		/// the result can depend on the thread's culture. A null value throws
		/// ArgumentNullException.
		/// </summary>
		internal static bool StringEndsWith(object text, object value) { return ((string)text).EndsWith((string)value); }
		/// <summary>
		/// Substring throws ArgumentOutOfRangeException unless startIndex is at least 0 and
		/// startIndex plus length is at most the text length. For "abcdef", (2, 3) gives "cde",
		/// while (4, 3) throws.
		/// </summary>
		internal static object SubstringOf(object text, int startIndex, int length) { return ((string)text).Substring(startIndex, length); }
		internal static int GetStringLength(object text) { return ((string)text).Length; }
		/// <summary>
		/// ToLower without arguments applies the current culture's casing rules.
		/// </summary>
		internal static object ToLowerText(object text) { return ((string)text).ToLower(); }
		internal static object EncodeUrl(object text) { return Public.UrlEncode((string)text); }
		internal static object DecodeHtmlJson(object text) { return Public.HtmlJsonDecode((string)text); }

		/// <summary>
		/// Callers cast the returned object to DataProvider before querying, as GetPartDownListHtml
		/// does for GetDownShowInfosByPage. The provider-based helpers below, such as
		/// LoadTextStyleInfo and QueryPartInfoByName, take it back as their first argument.
		/// </summary>
		internal static object GetDatabaseProvider() { return DatabaseProvider.GetInstance(); }
		internal static object GetBaseSiteConfig() { return SiteBaseConfigs.GetBaseConfig(); }
		/// <summary>
		/// Meant to take the object from GetBaseSiteConfig, and reads its FilePath.
		/// </summary>
		internal static object GetConfigFilePath(object config) { return ((SiteBaseConfigInfo)config).FilePath; }
		internal static object GetSiteUrl() { return SiteHelper.SiteUrl; }
		internal static object GetSitePath() { return SiteHelper.SitePath; }
		/// <summary>
		/// GetPartDownListHtml calls this once for every rendered item when a link page is set, and
		/// passes the result straight into GetDownShowUrl.
		/// </summary>
		internal static object LoadSiteUrls() { return ConfigHelper.GetSiteUrls(); }
		/// <summary>
		/// The url helpers from here to ShowDownList2 take the SiteUrlsHelper from LoadSiteUrls as
		/// their first argument. ListProductsByPage and ShowDownList2 take the page id before the
		/// class id.
		/// </summary>
		internal static object ShowPageByType2(object urls, PageType pType) { return ((SiteUrlsHelper)urls).ShowPageByType(pType); }
		internal static object ListPagesByPageId(object urls, int pageID) { return ((SiteUrlsHelper)urls).ShowPages(pageID); }
		internal static object ListProductsByPage(object urls, int pageID, int classID) { return ((SiteUrlsHelper)urls).ShowProductList(pageID, classID); }
		internal static object ShowDownList2(object urls, int pageID, int classID) { return ((SiteUrlsHelper)urls).ShowDownList(pageID, classID); }
		internal static object GetCurrentUserInfo() { return SessionStrategy.GetCurrentUserInfo(); }
		/// <summary>
		/// Expects the object that GetCurrentUserInfo returns.
		/// </summary>
		internal static object UserInfoUserName(object user) { return ((UserInfo)user).UserName; }
		/// <summary>
		/// GetPartDownListHtml passes its part name here and places the result first among the
		/// final template's arguments.
		/// </summary>
		internal static object GenerateRandomCode(object partName) { return Public.GetRandomCode((string)partName); }
		/// <summary>
		/// LoadTextStyleInfo and GetTextStyleForPart run as a pair at the end of a builder. The
		/// part's style id selects a TextStyleInfo through the provider, and
		/// AppTextStyle.GetTextStyle turns that into the style output.
		/// </summary>
		internal static object LoadTextStyleInfo(object provider, int styleID) { return ((DataProvider)provider).GetTextStyleInfoByID(styleID); }
		internal static object GetTextStyleForPart(object info) { return AppTextStyle.GetTextStyle((TextStyleInfo)info); }
		/// <summary>
		/// Takes an int size, such as DownShowInfo.FileSize read through GetDownFileSize, and
		/// returns the text Public.GetFileSize produces for it.
		/// </summary>
		internal static object FormatFileSize(int size) { return Public.GetFileSize(size); }
		/// <summary>
		/// These read single records through the provider. The ById forms take a record id, and the
		/// ByTop forms take no key at all.
		/// </summary>
		internal static object QueryPartInfoByName(object provider, object partName) { return ((DataProvider)provider).GetPartInfoByName((string)partName); }
		internal static object QueryDownShowInfoById(object provider, int id) { return ((DataProvider)provider).GetDownShowInfoByID(id); }
		internal static object QueryDownShowInfoByTop(object provider) { return ((DataProvider)provider).GetDownShowInfoByTop(); }
		internal static object GetNewsShowInfoById(object provider, int id) { return ((DataProvider)provider).GetNewsShowInfoByID(id); }
		internal static object GetTopNewsShowInfo(object provider) { return ((DataProvider)provider).GetNewsShowInfoByTop(); }

		/// <summary>
		/// The Build helpers only adapt object arguments to the private style helpers GetWidthStr,
		/// GetHeightStr and the rest, so a builder can feed a part setting straight in. They add no
		/// logic of their own, and the caller casts the result back to string.
		/// </summary>
		internal static object BuildWidthStyle(object width) { return GetWidthStr((string)width); }
		internal static object BuildHeightStyle(object height) { return GetHeightStr((string)height); }
		internal static object BuildBackgroundColorStyle(object color) { return GetBgColorStr((string)color); }
		internal static object BuildBackgroundStyle(object image) { return GetBackGroundStr((string)image); }
		internal static object BuildBorderStyle(object color) { return GetBorderStr((string)color); }
		internal static object BuildTitlePreImgTag(object image) { return GetTitlePreImg((string)image); }
		/// <summary>
		/// Both image helpers take image, width and height in that order, all as strings.
		/// </summary>
		internal static object BuildImageTag(object image, object width, object height) { return GetImgStr((string)image, (string)width, (string)height); }
		internal static object BuildImageResourceTag(object image, object width, object height) { return GetImgResourceStr((string)image, (string)width, (string)height); }
		/// <summary>
		/// These three turn the AlignType, VAlignType and TargetType settings into text through the
		/// matching Get*Str helpers. The parameters are typed enums, so no cast can fail here.
		/// </summary>
		internal static object GetAlignTypeText(AlignType type) { return GetAlignTypeStr(type); }
		internal static object GetVAlignTypeText(VAlignType type) { return GetVAlignTypeStr(type); }
		internal static object GetTargetTypeText(TargetType type) { return GetTargetTypeStr(type); }

		/// <summary>
		/// Casting null to a reference type succeeds, so a null info reaches the property read and
		/// throws NullReferenceException rather than InvalidCastException. This holds for every
		/// getter and setter below.
		/// </summary>
		internal static PartType GetPartType(object info) { return ((PartInfo)info).PartType; }
		internal static object GetPartName(object info) { return ((PartInfo)info).PartName; }
		internal static object GetJCodes(object info) { return ((PartInfo)info).JCodes; }
		/// <summary>
		/// The three setters write into a PartHtmlInfo supplied by the caller and change that
		/// instance in place, so the caller's object carries the new name, html and style
		/// afterward.
		/// </summary>
		internal static void SetPartName(object info, object name) { ((PartHtmlInfo)info).PartName = (string)name; }
		internal static void SetPartHtml(object info, object html) { ((PartHtmlInfo)info).PartHtml = (string)html; }
		internal static void SetPartStyle(object info, object style) { ((PartHtmlInfo)info).PartStyle = (string)style; }
		/// <summary>
		/// GetPageId, GetPageType and GetPageTargetType return value types directly, while name and
		/// url come back as object.
		/// </summary>
		internal static int GetPageId(object page) { return ((PageInfo)page).PageID; }
		internal static object GetPageName(object page) { return ((PageInfo)page).PageName; }
		internal static PageType GetPageType(object page) { return ((PageInfo)page).PageType; }
		internal static object GetPageUrl(object page) { return ((PageInfo)page).PageUrl; }
		internal static TargetType GetPageTargetType(object page) { return ((PageInfo)page).TargetType; }
		/// <summary>
		/// Casts to the concrete List&lt;PageInfo&gt;, so an array or another IList&lt;PageInfo&gt;
		/// throws InvalidCastException. CountProductClasses, DownClassListCount and
		/// GetDownShowCount follow the same rule for their element types.
		/// </summary>
		internal static int CountPages(object list) { return ((List<PageInfo>)list).Count; }

		/// <summary>
		/// Each getter from here to GetPartTextStyleId reads one PartPagesInfo setting. The int and
		/// enum settings come back typed, and the rest come back as object.
		/// </summary>
		internal static object GetPartPageIds(object info) { return ((PartPagesInfo)info).PageIds; }
		internal static int GetPartShowCols(object info) { return ((PartPagesInfo)info).ShowCols; }
		internal static object GetPartTableWidth(object info) { return ((PartPagesInfo)info).TableWidth; }
		internal static AlignType GetPartAlignType(object info) { return ((PartPagesInfo)info).AlignType; }
		internal static object GetCellHeight(object info) { return ((PartPagesInfo)info).CellHeight; }
		internal static object GetCellBackgroundColor(object info) { return ((PartPagesInfo)info).CellBgColor; }
		internal static object GetCellBackgroundImage(object info) { return ((PartPagesInfo)info).CellBgImg; }
		internal static object GetCellSpaceImage(object info) { return ((PartPagesInfo)info).CellSpaceImg; }
		internal static object GetTitlePreImage2(object info) { return ((PartPagesInfo)info).TitlePreImg; }
		internal static int GetPartTextStyleId(object info) { return ((PartPagesInfo)info).TextStyleID; }

		internal static AlignType GetFlashAlignType(object info) { return ((PartPhotoFlashInfo)info).AlignType; }
		internal static VAlignType GetFlashVAlignType(object info) { return ((PartPhotoFlashInfo)info).VAlignType; }
		internal static object GetTableBackgroundImage(object info) { return ((PartPhotoFlashInfo)info).TableBgImg; }
		internal static int GetPhotoFlashType(object info) { return ((PartPhotoFlashInfo)info).PhotoFlashType; }
		internal static object GetFlashPhotoName(object info) { return ((PartPhotoFlashInfo)info).PhotoName; }
		internal static object GetFlashName(object info) { return ((PartPhotoFlashInfo)info).FlashName; }
		internal static int GetFlashType(object info) { return ((PartPhotoFlashInfo)info).FlashType; }
		internal static object GetFlashWidth(object info) { return ((PartPhotoFlashInfo)info).Width; }
		internal static object GetFlashHeight(object info) { return ((PartPhotoFlashInfo)info).Height; }

		/// <summary>
		/// The slide photo settings hold five numbered name slots and five numbered url slots
		/// rather than a list, so each slot has its own getter and a builder reads them one by one.
		/// </summary>
		internal static object GetSlidePhotoWidth(object info) { return ((PartSlidePhotosInfo)info).PhotoWidth; }
		internal static object GetSlidePhotoHeight(object info) { return ((PartSlidePhotosInfo)info).PhotoHeight; }
		internal static object GetSlidePhotoName1(object info) { return ((PartSlidePhotosInfo)info).PhotoName1; }
		internal static object GetSlidePhotoName2(object info) { return ((PartSlidePhotosInfo)info).PhotoName2; }
		internal static object GetSlidePhotoName3(object info) { return ((PartSlidePhotosInfo)info).PhotoName3; }
		internal static object GetSlidePhotoName4(object info) { return ((PartSlidePhotosInfo)info).PhotoName4; }
		internal static object GetSlidePhotoName5(object info) { return ((PartSlidePhotosInfo)info).PhotoName5; }
		internal static object GetSlidePhotoUrl1(object info) { return ((PartSlidePhotosInfo)info).PhotoUrl1; }
		internal static object GetSlidePhotoUrl2(object info) { return ((PartSlidePhotosInfo)info).PhotoUrl2; }
		internal static object GetSlidePhotoUrl3(object info) { return ((PartSlidePhotosInfo)info).PhotoUrl3; }
		internal static object GetSlidePhotoUrl4(object info) { return ((PartSlidePhotosInfo)info).PhotoUrl4; }
		internal static object GetSlidePhotoUrl5(object info) { return ((PartSlidePhotosInfo)info).PhotoUrl5; }

		internal static int GetFriendLinkShowCols(object info) { return ((PartFriendLinkInfo)info).ShowCols; }
		internal static int GetFriendLinkShowType(object info) { return ((PartFriendLinkInfo)info).ShowType; }
		internal static object GetFriendLinkTableWidth(object info) { return ((PartFriendLinkInfo)info).TableWidth; }
		internal static object GetFriendLinkTableBgColor(object info) { return ((PartFriendLinkInfo)info).TableBgColor; }
		internal static object GetFriendLinkTableBorderColor(object info) { return ((PartFriendLinkInfo)info).TableBorderColor; }
		internal static object GetFriendLinkCellBgColor(object info) { return ((PartFriendLinkInfo)info).CellBgColor; }
		internal static object GetFriendLinkCellBorderColor(object info) { return ((PartFriendLinkInfo)info).CellBorderColor; }
		internal static object GetFriendLinkPhotoWidth(object info) { return ((PartFriendLinkInfo)info).PhotoWidth; }
		internal static object GetFriendLinkPhotoHeight(object info) { return ((PartFriendLinkInfo)info).PhotoHeight; }
		/// <summary>
		/// Unlike the List casts elsewhere, this accepts anything implementing
		/// ICollection&lt;JsonFriendLinkInfo&gt;, including a List or an array of
		/// JsonFriendLinkInfo.
		/// </summary>
		internal static int CountFriendLinks(object list) { return ((ICollection<JsonFriendLinkInfo>)list).Count; }
		internal static object GetFriendLinkPhotoName(object link) { return ((JsonFriendLinkInfo)link).PhotoName; }
		internal static object GetFriendLinkName(object link) { return ((JsonFriendLinkInfo)link).LinkName; }
		internal static object GetFriendLinkUrl(object link) { return ((JsonFriendLinkInfo)link).LinkUrl; }

		internal static object GetQuestionTitle(object info) { return ((PartQuestionInfo)info).QuestionTitle; }
		internal static int GetQuestionShowType(object info) { return ((PartQuestionInfo)info).ShowType; }
		internal static object GetQuestionTableWidth(object info) { return ((PartQuestionInfo)info).TableWidth; }
		internal static object GetQuestionTableBgColor(object info) { return ((PartQuestionInfo)info).TableBgColor; }
		internal static object GetQuestionTableBorderColor(object info) { return ((PartQuestionInfo)info).TableBorderColor; }
		internal static object GetQuestionCellBgColor(object info) { return ((PartQuestionInfo)info).CellBgColor; }
		internal static object GetQuestionCellBorderColor(object info) { return ((PartQuestionInfo)info).CellBorderColor; }
		internal static int GetQuestionTextStyleId(object info) { return ((PartQuestionInfo)info).TextStyleID; }
		/// <summary>
		/// Returns string rather than object, so callers need no cast.
		/// </summary>
		internal static string GetQuestionName(object question) { return ((JsonQuestionInfo)question).QuestionName; }

		internal static int GetProductClassShowCols(object info) { return ((PartProductClassInfo)info).ShowCols; }
		internal static object GetProductClassTableWidth(object info) { return ((PartProductClassInfo)info).TableWidth; }
		internal static AlignType GetProductClassAlignType(object info) { return ((PartProductClassInfo)info).AlignType; }
		internal static object GetProductClassCellHeight(object info) { return ((PartProductClassInfo)info).CellHeight; }
		internal static object GetProductClassTitlePreImage(object info) { return ((PartProductClassInfo)info).TitlePreImg; }
		internal static object GetProductClassCellBgImage(object info) { return ((PartProductClassInfo)info).CellBgImg; }
		internal static int GetProductClassLinkPageId(object info) { return ((PartProductClassInfo)info).LinkPageID; }
		internal static int GetProductClassTextStyleId(object info) { return ((PartProductClassInfo)info).TextStyleID; }
		internal static int CountProductClasses(object list) { return ((List<ProductClassInfo>)list).Count; }
		internal static int GetProductClassId(object productClass) { return ((ProductClassInfo)productClass).ClassID; }
		internal static object GetProductClassName(object productClass) { return ((ProductClassInfo)productClass).ClassName; }
		internal static bool IsProductListRecommended(object info) { return ((PartProductListInfo)info).IsRecommend; }
		internal static int GetProductListTextStyleId(object info) { return ((PartProductListInfo)info).TextStyleID; }

		internal static object NewsShowTableBgColor(object info) { return ((PartNewsShowInfo)info).TableBgColor; }
		internal static object NewsShowTableBgImg(object info) { return ((PartNewsShowInfo)info).TableBgImg; }
		internal static int NewsShowTextStyleId(object info) { return ((PartNewsShowInfo)info).TextStyleID; }
		internal static object NewsShowContent(object news) { return ((NewsShowInfo)news).NewsContent; }
		internal static object GetNewsListClassIds(object info) { return ((PartNewsListInfo)info).ClassIds; }
		internal static int GetNewsListShowClassType(object info) { return ((PartNewsListInfo)info).ShowClassType; }
		internal static int GetNewsListShowCount(object info) { return ((PartNewsListInfo)info).ShowCount; }

		internal static object HtmlAreaContent(object info) { return ((PartHtmlAreaInfo)info).Content; }
		internal static bool HtmlAreaEnableScroll(object info) { return ((PartHtmlAreaInfo)info).EnableScroll; }
		internal static int HtmlAreaScrollType(object info) { return ((PartHtmlAreaInfo)info).ScrollType; }
		internal static int HtmlAreaScrollArrow(object info) { return ((PartHtmlAreaInfo)info).ScrollArrow; }
		internal static int HtmlAreaScrollWidth(object info) { return ((PartHtmlAreaInfo)info).ScrollWidth; }
		internal static int HtmlAreaScrollHeight(object info) { return ((PartHtmlAreaInfo)info).ScrollHeight; }
		internal static int HtmlAreaScrollDistance(object info) { return ((PartHtmlAreaInfo)info).ScrollDistance; }
		internal static int HtmlAreaTextStyleId(object info) { return ((PartHtmlAreaInfo)info).TextStyleID; }

		internal static bool MsgListShowLoginMsg(object info) { return ((PartMsgListInfo)info).ShowLoginMsg; }
		internal static int MsgListPageSize(object info) { return ((PartMsgListInfo)info).PageSize; }
		internal static object MsgListTableWidth(object info) { return ((PartMsgListInfo)info).TableWidth; }
		internal static object MsgListTableBorderColor(object info) { return ((PartMsgListInfo)info).TableBorderColor; }
		internal static object MsgListTitleBgColor(object info) { return ((PartMsgListInfo)info).TitleBgColor; }
		internal static object MsgListPageDescriptionText(object info) { return ((PartMsgListInfo)info).PageDescriptionText; }
		internal static object MsgListFirstPageText(object info) { return ((PartMsgListInfo)info).FirstPageText; }
		internal static object MsgListPrevPagesText(object info) { return ((PartMsgListInfo)info).PrevPagesText; }
		internal static object MsgListNextPagesText(object info) { return ((PartMsgListInfo)info).NextPagesText; }
		internal static object MsgListLastPageText(object info) { return ((PartMsgListInfo)info).LastPageText; }
		internal static int MsgListTextStyleId(object info) { return ((PartMsgListInfo)info).TextStyleID; }
		/// <summary>
		/// GuestType and AddTime come back typed, so a caller can branch on the guest type or
		/// format the time without a cast.
		/// </summary>
		internal static GuestType UserMsgGuestType(object msg) { return ((UserMsgInfo)msg).GuestType; }
		internal static object UserMsgUserName(object msg) { return ((UserMsgInfo)msg).UserName; }
		internal static object UserMsgContent(object msg) { return ((UserMsgInfo)msg).MsgContent; }
		internal static object UserMsgRCodes(object msg) { return ((UserMsgInfo)msg).RCodes; }
		internal static DateTime UserMsgAddTime(object msg) { return ((UserMsgInfo)msg).AddTime; }
		internal static object JsonReplyContent(object reply) { return ((JsonReplyInfo)reply).ReplayContent; }
		internal static object JsonReplyAddTime(object reply) { return ((JsonReplyInfo)reply).AddTime; }

		internal static object UserLoginTableWidth(object info) { return ((PartUserLoginInfo)info).TableWidth; }
		internal static object UserLoginTableBorderColor(object info) { return ((PartUserLoginInfo)info).TableBorderColor; }
		internal static object UserLoginCellHeight(object info) { return ((PartUserLoginInfo)info).CellHeight; }
		internal static bool UserLoginShowTitle(object info) { return ((PartUserLoginInfo)info).ShowTitle; }
		internal static object UserLoginTitleBgColor(object info) { return ((PartUserLoginInfo)info).TitleBgColor; }
		internal static int UserLoginDisplayType(object info) { return ((PartUserLoginInfo)info).DisplayType; }
		internal static object UserLoginTextboxWidth(object info) { return ((PartUserLoginInfo)info).TextboxWidth; }
		internal static int UserLoginTextStyleId(object info) { return ((PartUserLoginInfo)info).TextStyleID; }

		/// <summary>
		/// Each search target (product, news and down) has its own show flag, title and page id,
		/// read by separate getters.
		/// </summary>
		internal static object SearchTableWidth(object info) { return ((PartSearchInfo)info).TableWidth; }
		internal static object SearchTableBorderColor(object info) { return ((PartSearchInfo)info).TableBorderColor; }
		internal static object SearchCellHeight(object info) { return ((PartSearchInfo)info).CellHeight; }
		internal static bool SearchShowProduct(object info) { return ((PartSearchInfo)info).ShowProduct; }
		internal static object SearchProductTitle(object info) { return ((PartSearchInfo)info).ProductTitle; }
		internal static int SearchProductPageId(object info) { return ((PartSearchInfo)info).ProductPageID; }
		internal static bool SearchShowNews(object info) { return ((PartSearchInfo)info).ShowNews; }
		internal static object SearchNewsTitle(object info) { return ((PartSearchInfo)info).NewsTitle; }
		internal static int SearchNewsPageId(object info) { return ((PartSearchInfo)info).NewsPageID; }
		internal static bool SearchShowDown(object info) { return ((PartSearchInfo)info).ShowDown; }
		internal static object SearchDownTitle(object info) { return ((PartSearchInfo)info).DownTitle; }
		internal static int SearchDownPageId(object info) { return ((PartSearchInfo)info).DownPageID; }
		internal static int SearchDisplayType(object info) { return ((PartSearchInfo)info).DisplayType; }
		internal static object SearchTextboxWidth(object info) { return ((PartSearchInfo)info).TextboxWidth; }
		internal static int SearchTextStyleId(object info) { return ((PartSearchInfo)info).TextStyleID; }

		internal static object AdsContent(object info) { return ((PartAdsInfo)info).Content; }
		internal static object AdsWidth(object info) { return ((PartAdsInfo)info).AdsWidth; }
		internal static object AdsHeight(object info) { return ((PartAdsInfo)info).AdsHeight; }
		internal static object AdsBgColor(object info) { return ((PartAdsInfo)info).AdsBgColor; }
		internal static object AdsBorderColor(object info) { return ((PartAdsInfo)info).AdsBorderColor; }
		internal static int AdsFloatType(object info) { return ((PartAdsInfo)info).FloatType; }
		internal static int AdsPositionType(object info) { return ((PartAdsInfo)info).PositionType; }
		internal static int AdsXPos(object info) { return ((PartAdsInfo)info).XPos; }
		internal static int AdsYPos(object info) { return ((PartAdsInfo)info).YPos; }
		internal static int AdsTextStyleId(object info) { return ((PartAdsInfo)info).TextStyleID; }

		internal static object MsgPostTextboxBorderColor(object info) { return ((PartMsgPostInfo)info).TextboxBorderColor; }
		internal static bool MsgPostShowCode(object info) { return ((PartMsgPostInfo)info).ShowCode; }
		internal static int MsgPostContentLength(object info) { return ((PartMsgPostInfo)info).ContentLength; }
		internal static int MsgPostTextStyleId(object info) { return ((PartMsgPostInfo)info).TextStyleID; }

		/// <summary>
		/// The download class settings carry the same layout fields as the product class settings,
		/// plus ClassIds.
		/// </summary>
		internal static object DownClassClassIds(object info) { return ((PartDownClassInfo)info).ClassIds; }
		internal static int DownClassShowCols(object info) { return ((PartDownClassInfo)info).ShowCols; }
		internal static object DownClassTableWidth(object info) { return ((PartDownClassInfo)info).TableWidth; }
		internal static AlignType DownClassAlignType(object info) { return ((PartDownClassInfo)info).AlignType; }
		internal static object DownClassCellHeight(object info) { return ((PartDownClassInfo)info).CellHeight; }
		internal static object DownClassTitlePreImg(object info) { return ((PartDownClassInfo)info).TitlePreImg; }
		internal static object DownClassCellBgImg(object info) { return ((PartDownClassInfo)info).CellBgImg; }
		internal static int DownClassLinkPageId(object info) { return ((PartDownClassInfo)info).LinkPageID; }
		internal static int DownClassTextStyleId(object info) { return ((PartDownClassInfo)info).TextStyleID; }
		/// <summary>
		/// Needs a List&lt;DownClassInfo&gt; exactly.
		/// </summary>
		internal static int DownClassListCount(object list) { return ((List<DownClassInfo>)list).Count; }
		internal static int DownClassId(object downClass) { return ((DownClassInfo)downClass).ClassID; }
		internal static object DownClassName(object downClass) { return ((DownClassInfo)downClass).ClassName; }

		/// <summary>
		/// These three read the PartDownShowInfo settings. GetTextStyleId has a general name but
		/// accepts only PartDownShowInfo.
		/// </summary>
		internal static object GetLeftCellBgColor(object info) { return ((PartDownShowInfo)info).LeftCellBgColor; }
		internal static object GetRightCellBgColor(object info) { return ((PartDownShowInfo)info).RightCellBgColor; }
		internal static int GetTextStyleId(object info) { return ((PartDownShowInfo)info).TextStyleID; }
		/// <summary>
		/// GetPartDownListHtml uses DownShowId to build link urls, DownShowTitle for the possibly
		/// trimmed title, and DownShowUploadDate for the date text.
		/// </summary>
		internal static int DownShowId(object down) { return ((DownShowInfo)down).ID; }
		internal static object DownShowTitle(object down) { return ((DownShowInfo)down).Title; }
		internal static DateTime DownShowUploadDate(object down) { return ((DownShowInfo)down).UploadDate; }
		internal static object GetFileName(object down) { return ((DownShowInfo)down).FileName; }
		/// <summary>
		/// FileSize is an int, which is the type FormatFileSize accepts.
		/// </summary>
		internal static int GetDownFileSize(object down) { return ((DownShowInfo)down).FileSize; }
		internal static int GetDownCount(object down) { return ((DownShowInfo)down).DownCount; }
		internal static object GetDownContent(object down) { return ((DownShowInfo)down).DownContent; }

		/// <summary>
		/// GetPartDownListHtml maps true to RecommendType.Recommend and false to RecommendType.All.
		/// </summary>
		internal static bool IsDownRecommended(object info) { return ((PartDownListInfo)info).IsRecommend; }
		internal static object GetDownListClassIds(object info) { return ((PartDownListInfo)info).ClassIds; }
		internal static int GetDownListShowClassType(object info) { return ((PartDownListInfo)info).ShowClassType; }
		/// <summary>
		/// GetPartDownListHtml uses ShowCount twice: as the page size when paging is off, and
		/// always as a separate count argument to GetDownShowInfosByPage.
		/// </summary>
		internal static int GetDownListShowCount(object info) { return ((PartDownListInfo)info).ShowCount; }
		/// <summary>
		/// A ShowCols of 0 makes GetPartDownListHtml fall back to 100 columns.
		/// </summary>
		internal static int GetDownListShowCols(object info) { return ((PartDownListInfo)info).ShowCols; }
		internal static int GetDownListLinkPageId(object info) { return ((PartDownListInfo)info).LinkPageID; }
		internal static object GetDownPhotoWidth(object info) { return ((PartDownListInfo)info).PhotoWidth; }
		internal static object GetDownPhotoHeight(object info) { return ((PartDownListInfo)info).PhotoHeight; }
		internal static object GetDownListCellBgColor(object info) { return ((PartDownListInfo)info).CellBgColor; }
		internal static object GetDownListCellBorderColor(object info) { return ((PartDownListInfo)info).CellBorderColor; }
		internal static object GetDownListTableBgColor(object info) { return ((PartDownListInfo)info).TableBgColor; }
		internal static object GetDownListTableBorderColor(object info) { return ((PartDownListInfo)info).TableBorderColor; }
		internal static object GetDownListCellHeight(object info) { return ((PartDownListInfo)info).CellHeight; }
		internal static object GetDownListTitlePreImage(object info) { return ((PartDownListInfo)info).TitlePreImg; }
		internal static object GetDownListCellBgImage(object info) { return ((PartDownListInfo)info).CellBgImg; }
		internal static int GetDownDateTimeType(object info) { return ((PartDownListInfo)info).DateTimeType; }
		/// <summary>
		/// A ShowNameCount of 0 means GetPartDownListHtml uses the title untrimmed.
		/// </summary>
		internal static int GetDownShowNameCount(object info) { return ((PartDownListInfo)info).ShowNameCount; }
		/// <summary>
		/// EnablePage decides three things in GetPartDownListHtml: which page size is used, whether
		/// the page index is read from the query string, and whether a pager is rendered.
		/// </summary>
		internal static bool IsDownPageEnabled(object info) { return ((PartDownListInfo)info).EnablePage; }
		internal static int GetDownPageSize(object info) { return ((PartDownListInfo)info).PageSize; }
		internal static object GetDownPageDescriptionText(object info) { return ((PartDownListInfo)info).PageDescriptionText; }
		internal static object GetDownFirstPageText(object info) { return ((PartDownListInfo)info).FirstPageText; }
		internal static object GetDownPrevPagesText(object info) { return ((PartDownListInfo)info).PrevPagesText; }
		internal static object GetDownLastPageText(object info) { return ((PartDownListInfo)info).LastPageText; }
		internal static object GetDownNextPagesText(object info) { return ((PartDownListInfo)info).NextPagesText; }
		/// <summary>
		/// Only when EnableScroll is set does GetPartDownListHtml write the scroll type, arrow,
		/// width, height and distance below into its scroll block.
		/// </summary>
		internal static bool IsDownScrollEnabled(object info) { return ((PartDownListInfo)info).EnableScroll; }
		internal static int GetDownScrollArrow(object info) { return ((PartDownListInfo)info).ScrollArrow; }
		internal static int GetDownScrollType(object info) { return ((PartDownListInfo)info).ScrollType; }
		internal static int GetDownScrollDistance(object info) { return ((PartDownListInfo)info).ScrollDistance; }
		internal static int GetDownScrollWidth(object info) { return ((PartDownListInfo)info).ScrollWidth; }
		internal static int GetDownScrollHeight(object info) { return ((PartDownListInfo)info).ScrollHeight; }
		internal static int GetDownListTextStyleId(object info) { return ((PartDownListInfo)info).TextStyleID; }
		/// <summary>
		/// ModID selects the item template in GetPartDownListHtml: values 1 to 4 each have their
		/// own template, and any other value uses the default one.
		/// </summary>
		internal static int GetDownModId(object info) { return ((PartDownListInfo)info).ModID; }
		internal static int GetDownShowCount(object list) { return ((List<DownShowInfo>)list).Count; }
		internal static object GetDownPhoto(object down) { return ((DownShowInfo)down).Photo; }
		internal static object GetDownDescription(object down) { return ((DownShowInfo)down).Description; }
		/// <summary>
		/// Takes the link page id before the record id. GetPartDownListHtml passes LinkPageID and
		/// then DownShowId.
		/// </summary>
		internal static object GetDownShowUrl(object urls, int pageID, int id) { return ((SiteUrlsHelper)urls).ShowDownShow(pageID, id); }
	}
}
