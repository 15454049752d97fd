/*
 * Assigns one property at a time on the site's info objects, and wraps a few framework calls,
 * through static methods that take their target and most values as object. Each setter casts the
 * target to one concrete type and writes one member. None of them keeps state, so they can run in
 * any order. The other helpers cover the current HTTP request, string tests and transforms, config
 * lookup, decryption and deserialization, and they hand results back as object or bool. A target
 * of the wrong type throws InvalidCastException before anything is assigned.
 */
namespace Oblelor.Common
{
	
	public partial class SetDataReader
	{
		/// <summary>
		/// The string setters receive the value as object and cast it. A null value is stored as
		/// null, while any non-string value, such as DBNull.Value or a boxed int, throws
		/// InvalidCastException.
		/// </summary>
		internal static void SetUserRegIP(
object target, object value) {
			((Oblelor.Common.UserInfo)target).RegIP=(string)value;
		}
		internal static void SetUserLogIP(
object target, object value) {
			((Oblelor.Common.UserInfo)target).LogIP=(string)value;
		}
		/// <summary>
		/// DateTime is a value type, so unlike the string setters this one cannot receive null. Any
		/// unboxing or conversion of a raw value has to happen before the call.
		/// </summary>
		internal static void SetUserCreateDate(
object target, System.DateTime value) {
			((Oblelor.Common.UserInfo)target).CreateDate=value;
		}
		internal static void SetUserLoginDate(
object target, System.DateTime value) {
			((Oblelor.Common.UserInfo)target).LoginDate=value;
		}
		internal static void SetUserCity(
object target, object value) {
			((Oblelor.Common.UserInfo)target).City=(string)value;
		}
		internal static void SetUserProvince(
object target, object value) {
			((Oblelor.Common.UserInfo)target).Province=(string)value;
		}
		/// <summary>
		/// The enum value arrives already typed. C# does not check that the number is a defined
		/// member of GenderType, so an undefined value is stored as it is.
		/// </summary>
		internal static void SetUserGender(
object target, Oblelor.Common.GenderType value) {
			((Oblelor.Common.UserInfo)target).Gender=value;
		}
		internal static void SetUserMsn(
object target, object value) {
			((Oblelor.Common.UserInfo)target).Msn=(string)value;
		}
		internal static void SetUserQQ(
object target, object value) {
			((Oblelor.Common.UserInfo)target).QQ=(string)value;
		}
		/// <summary>
		/// The int setters take the value unboxed, so neither null nor DBNull can reach the
		/// property through them.
		/// </summary>
		internal static void SetUserGroupID(
object target, int value) {
			((Oblelor.Common.UserInfo)target).GroupID=value;
		}
		internal static void SetUserPasswordAnswer(
object target, object value) {
			((Oblelor.Common.UserInfo)target).PasswordAnswer=(string)value;
		}
		internal static void SetUserPasswordQuestion(
object target, object value) {
			((Oblelor.Common.UserInfo)target).PasswordQuestion=(string)value;
		}
		internal static void SetUserEmail(
object target, object value) {
			((Oblelor.Common.UserInfo)target).Email=(string)value;
		}
		internal static void SetUserSiteUrl(
object target, object value) {
			((Oblelor.Common.UserInfo)target).SiteUrl=(string)value;
		}
		internal static void SetUserCompanyName(
object target, object value) {
			((Oblelor.Common.UserInfo)target).CompanyName=(string)value;
		}
		/// <summary>
		/// The string parameter is written to the UserName member. The method name drops the first
		/// part.
		/// </summary>
		internal static void SetUserName(
object target, object value) {
			((Oblelor.Common.UserInfo)target).UserName=(string)value;
		}
		internal static void SetUserID(
object target, int value) {
			((Oblelor.Common.UserInfo)target).UserID=value;
		}
		/// <summary>
		/// Takes no input and has no side effects, so its result is always true. ReturnFalse below
		/// is the same with false.
		/// </summary>
		internal static bool ReturnTrue() {
			return true;
		}
		internal static bool ReturnFalse() {
			return false;
		}
		/// <summary>
		/// This casts to MembershipInfo. Its id member is spelled UserId, while the UserInfo setter
		/// above writes UserID.
		/// </summary>
		internal static void SetMembershipCreateDate(
object target, System.DateTime value) {
			((Oblelor.Common.MembershipInfo)target).CreateDate=value;
		}
		internal static void SetMembershipPasswordAnswer(
object target, object value) {
			((Oblelor.Common.MembershipInfo)target).PasswordAnswer=(string)value;
		}
		internal static void SetMembershipPasswordQuestion(
object target, object value) {
			((Oblelor.Common.MembershipInfo)target).PasswordQuestion=(string)value;
		}
		internal static void SetMembershipEmail(
object target, object value) {
			((Oblelor.Common.MembershipInfo)target).Email=(string)value;
		}
		internal static void SetMembershipPassword(
object target, object value) {
			((Oblelor.Common.MembershipInfo)target).Password=(string)value;
		}
		internal static void SetMembershipUserName(
object target, object value) {
			((Oblelor.Common.MembershipInfo)target).UserName=(string)value;
		}
		internal static void SetMembershipUserId(
object target, int value) {
			((Oblelor.Common.MembershipInfo)target).UserId=value;
		}
		/// <summary>
		/// The UserGroupInfo setters follow the same pattern: int and enum values arrive typed, and
		/// text arrives as object and is cast to string.
		/// </summary>
		internal static void SetGroupUserCount(
object target, int value) {
			((Oblelor.Common.UserGroupInfo)target).UserCount=value;
		}
		internal static void SetGroupDescription(
object target, object value) {
			((Oblelor.Common.UserGroupInfo)target).Description=(string)value;
		}
		internal static void SetGroupName(
object target, object value) {
			((Oblelor.Common.UserGroupInfo)target).GroupName=(string)value;
		}
		internal static void SetGroupPoint(
object target, int value) {
			((Oblelor.Common.UserGroupInfo)target).GroupPoint=value;
		}
		internal static void SetGroupType(
object target, Oblelor.Common.GroupType value) {
			((Oblelor.Common.UserGroupInfo)target).GroupType=value;
		}
		internal static void SetGroupID(
object target, int value) {
			((Oblelor.Common.UserGroupInfo)target).GroupID=value;
		}
		internal static void SetPageContent(
object target, object value) {
			((Oblelor.Common.PageInfo)target).PageContent=(string)value;
		}
		internal static void SetPageUrl(
object target, object value) {
			((Oblelor.Common.PageInfo)target).PageUrl=(string)value;
		}
		internal static void SetPageType(
object target, Oblelor.Common.PageType value) {
			((Oblelor.Common.PageInfo)target).PageType=value;
		}
		/// <summary>
		/// The value is written to the member named TargetType, not to one with a Page prefix.
		/// </summary>
		internal static void SetPageTargetType(
object target, Oblelor.Common.TargetType value) {
			((Oblelor.Common.PageInfo)target).TargetType=value;
		}
		internal static void SetPageDescription(
object target, object value) {
			((Oblelor.Common.PageInfo)target).PageDescription=(string)value;
		}
		internal static void SetPageKeyword(
object target, object value) {
			((Oblelor.Common.PageInfo)target).PageKeyword=(string)value;
		}
		internal static void SetPageTitle(
object target, object value) {
			((Oblelor.Common.PageInfo)target).PageTitle=(string)value;
		}
		internal static void SetPageHeadID(
object target, int value) {
			((Oblelor.Common.PageInfo)target).PageHeadID=value;
		}
		internal static void SetPageFootID(
object target, int value) {
			((Oblelor.Common.PageInfo)target).PageFootID=value;
		}
		/// <summary>
		/// The result follows Convert.ToBoolean rules. Null gives false and nonzero numbers give
		/// true, so 1 gives true and 0 gives false. The strings "true" and "false" are matched
		/// ignoring case, and any other string throws FormatException.
		/// </summary>
		internal static bool ToBoolean(
object value) {
			return System.Convert.ToBoolean(value);
		}
		/// <summary>
		/// The value has to be a bool already. A raw value converted through ToBoolean first would
		/// store true for 1 and false for null.
		/// </summary>
		internal static void SetPageSeoType(
object target, bool value) {
			((Oblelor.Common.PageInfo)target).SeoType=value;
		}
		internal static void SetPageName(
object target, object value) {
			((Oblelor.Common.PageInfo)target).PageName=(string)value;
		}
		internal static void SetPageID(
object target, int value) {
			((Oblelor.Common.PageInfo)target).PageID=value;
		}
		/// <summary>
		/// This writes PageInfo.OrderID, which is separate from PageID set just above.
		/// </summary>
		internal static void SetPageOrderID(
object target, int value) {
			((Oblelor.Common.PageInfo)target).OrderID=value;
		}
		internal static void SetPageDefaultType(
object target, Oblelor.Common.DefaultType value) {
			((Oblelor.Common.PageInfo)target).DefaultType=value;
		}
		/// <summary>
		/// The config comes back typed as object, so a caller must cast it to SiteBaseConfigInfo,
		/// which is the type GetUserHost expects.
		/// </summary>
		internal static object GetBaseConfig() {
			return Oblelor.Common.Config.SiteBaseConfigs.GetBaseConfig();
		}
		/// <summary>
		/// Only a byte[] passes the cast. A null reference goes through as null to
		/// Public.DeserializeData, and any other type throws InvalidCastException here.
		/// </summary>
		internal static object DeserializeData(
object data) {
			return Oblelor.Common.Public.DeserializeData((byte[])data);
		}
		internal static void SetPartJCodes(
object target, object value) {
			((Oblelor.Common.PartInfo)target).JCodes=(string)value;
		}
		internal static void SetPartName(
object target, object value) {
			((Oblelor.Common.PartInfo)target).PartName=(string)value;
		}
		internal static void SetPartType(
object target, Oblelor.Common.PartType value) {
			((Oblelor.Common.PartInfo)target).PartType=value;
		}
		internal static void SetPartID(
object target, int value) {
			((Oblelor.Common.PartInfo)target).PartID=value;
		}
		/// <summary>
		/// The message must be a string or null, or the cast throws before ResponseHelper.WriteEnd
		/// runs.
		/// </summary>
		internal static void WriteEnd(
object message) {
			Oblelor.Common.ResponseHelper.WriteEnd((string)message);
		}
		/// <summary>
		/// string.EndsWith(string) compares by culture and by case, so "Index.ASPX" does not end
		/// with ".aspx". A null text throws NullReferenceException, and a null suffix throws
		/// ArgumentNullException.
		/// </summary>
		internal static bool StringEndsWith(
object text, object suffix) {
			return ((string)text).EndsWith((string)suffix);
		}
		/// <summary>
		/// The string == operator compares by value, ordinally, and accepts nulls. Two nulls
		/// compare equal, and a null never equals "".
		/// </summary>
		internal static bool StringEquals(
object text, object other) {
			return (string)text ==(string)other;
		}
		/// <summary>
		/// The result is the exact negation of StringEquals for the same arguments, null cases
		/// included.
		/// </summary>
		internal static bool StringNotEquals(
object text, object other) {
			return (string)text !=(string)other;
		}
		/// <summary>
		/// HttpContext.Current is null when no ASP.NET request is being handled on this thread.
		/// Code that passes the result to GetRequest must allow for that.
		/// </summary>
		internal static object GetCurrentContext() {
			return System.Web.HttpContext.Current;
		}
		/// <summary>
		/// A null context makes this cast-and-access throw NullReferenceException.
		/// </summary>
		internal static object GetRequest(
object context) {
			return ((System.Web.HttpContext)context).Request;
		}
		internal static object GetServerVariables(
object request) {
			return ((System.Web.HttpRequest)request).ServerVariables;
		}
		/// <summary>
		/// NameValueCollection.Get returns null for a missing name. When a name has several values,
		/// they come back joined with commas, so a server variable can arrive as "a,b".
		/// </summary>
		internal static object GetCollectionValue(
object collection, object name) {
			return ((System.Collections.Specialized.NameValueCollection)collection).Get((string)name);
		}
		internal static object GetRequestUrl(
object request) {
			return ((System.Web.HttpRequest)request).Url;
		}
		/// <summary>
		/// Uri.Host holds only the host name, with scheme, port and path removed.
		/// </summary>
		internal static object GetUriHost(
object uri) {
			return ((System.Uri)uri).Host;
		}
		/// <summary>
		/// ToLower() uses the current culture. Under a Turkish culture, "I" lowers to a dotless i
		/// rather than "i", which matters if the result is compared to a fixed lowercase string.
		/// </summary>
		internal static object ToLower(
object text) {
			return ((string)text).ToLower();
		}
		/// <summary>
		/// The argument must be the SiteBaseConfigInfo instance, such as the object returned by
		/// GetBaseConfig. Otherwise the cast throws.
		/// </summary>
		internal static object GetUserHost(
object config) {
			return ((Oblelor.Common.Config.SiteBaseConfigInfo)config).UserHost;
		}
		/// <summary>
		/// For example, "abcdef" with startIndex 2 gives "cdef". A startIndex equal to the length
		/// gives "", and a larger or negative one throws ArgumentOutOfRangeException.
		/// </summary>
		internal static object Substring(
object text, int startIndex) {
			return ((string)text).Substring(startIndex);
		}
		/// <summary>
		/// Both arguments must be strings or null. What Public.Decrypt returns for bad input is
		/// decided there.
		/// </summary>
		internal static object Decrypt(
object text, object key) {
			return Oblelor.Common.Public.Decrypt((string)text,(string)key);
		}
		/// <summary>
		/// Empty entries are kept. For example, "a,,b" split on {','} gives three parts: "a", "",
		/// "b". A null or empty separator array splits on whitespace instead.
		/// </summary>
		internal static object Split(
object text, object separators) {
			return ((string)text).Split((char[])separators);
		}
		internal static void SetTemplateName(
object target, object value) {
			((Oblelor.Common.TemplateInfo)target).TemplateName=(string)value;
		}
		internal static void SetTemplateType(
object target, Oblelor.Common.TemplateType value) {
			((Oblelor.Common.TemplateInfo)target).TemplateType=value;
		}
		/// <summary>
		/// The ProductClassInfo setters write counts, order and the parent link as plain ints.
		/// Nothing here checks that ParentID differs from ClassID.
		/// </summary>
		internal static void SetProductClassProductCount(
object target, int value) {
			((Oblelor.Common.ProductClassInfo)target).ProductCount=value;
		}
		internal static void SetProductClassName(
object target, object value) {
			((Oblelor.Common.ProductClassInfo)target).ClassName=(string)value;
		}
		internal static void SetProductClassOrderID(
object target, int value) {
			((Oblelor.Common.ProductClassInfo)target).OrderID=value;
		}
		internal static void SetProductClassSubCount(
object target, int value) {
			((Oblelor.Common.ProductClassInfo)target).SubCount=value;
		}
		internal static void SetProductClassParentID(
object target, int value) {
			((Oblelor.Common.ProductClassInfo)target).ParentID=value;
		}
		internal static void SetProductClassID(
object target, int value) {
			((Oblelor.Common.ProductClassInfo)target).ClassID=value;
		}
		/// <summary>
		/// The NewsClassInfo setters mirror the product-class ones above, with NewsCount in place
		/// of ProductCount.
		/// </summary>
		internal static void SetNewsClassNewsCount(
object target, int value) {
			((Oblelor.Common.NewsClassInfo)target).NewsCount=value;
		}
		internal static void SetNewsClassName(
object target, object value) {
			((Oblelor.Common.NewsClassInfo)target).ClassName=(string)value;
		}
		internal static void SetNewsClassSubCount(
object target, int value) {
			((Oblelor.Common.NewsClassInfo)target).SubCount=value;
		}
		internal static void SetNewsClassOrderID(
object target, int value) {
			((Oblelor.Common.NewsClassInfo)target).OrderID=value;
		}
		internal static void SetNewsClassID(
object target, int value) {
			((Oblelor.Common.NewsClassInfo)target).ClassID=value;
		}
		internal static void SetNewsClassParentID(
object target, int value) {
			((Oblelor.Common.NewsClassInfo)target).ParentID=value;
		}
		internal static void SetNewsShowClassName(
object target, object value) {
			((Oblelor.Common.NewsShowInfo)target).ClassName=(string)value;
		}
		internal static void SetNewsShowAddTime(
object target, System.DateTime value) {
			((Oblelor.Common.NewsShowInfo)target).AddTime=value;
		}
		internal static void SetNewsShowContent(
object target, object value) {
			((Oblelor.Common.NewsShowInfo)target).NewsContent=(string)value;
		}
		internal static void SetNewsShowDescription(
object target, object value) {
			((Oblelor.Common.NewsShowInfo)target).Description=(string)value;
		}
		/// <summary>
		/// RecommendType is the same enum type used by SetProductShowRecommendType below, so both
		/// item kinds share its values.
		/// </summary>
		internal static void SetNewsShowRecommendType(
object target, Oblelor.Common.RecommendType value) {
			((Oblelor.Common.NewsShowInfo)target).RecommendType=value;
		}
		internal static void SetNewsShowPhoto(
object target, object value) {
			((Oblelor.Common.NewsShowInfo)target).Photo=(string)value;
		}
		internal static void SetNewsShowOrderID(
object target, int value) {
			((Oblelor.Common.NewsShowInfo)target).OrderID=value;
		}
		internal static void SetNewsShowClassID(
object target, int value) {
			((Oblelor.Common.NewsShowInfo)target).ClassID=value;
		}
		internal static void SetNewsShowTitle(
object target, object value) {
			((Oblelor.Common.NewsShowInfo)target).Title=(string)value;
		}
		internal static void SetNewsShowID(
object target, int value) {
			((Oblelor.Common.NewsShowInfo)target).ID=value;
		}
		internal static void SetProductShowClassName(
object target, object value) {
			((Oblelor.Common.ProductShowInfo)target).ClassName=(string)value;
		}
		internal static void SetProductShowAddTime(
object target, System.DateTime value) {
			((Oblelor.Common.ProductShowInfo)target).AddTime=value;
		}
		internal static void SetProductShowContent(
object target, object value) {
			((Oblelor.Common.ProductShowInfo)target).ProductContent=(string)value;
		}
		/// <summary>
		/// ClickSum is stored as given. Nothing here increments it.
		/// </summary>
		internal static void SetProductShowClickSum(
object target, int value) {
			((Oblelor.Common.ProductShowInfo)target).ClickSum=value;
		}
		internal static void SetProductShowDescription(
object target, object value) {
			((Oblelor.Common.ProductShowInfo)target).Description=(string)value;
		}
		internal static void SetProductShowGoodType(
object target, Oblelor.Common.GoodType value) {
			((Oblelor.Common.ProductShowInfo)target).GoodType=value;
		}
		internal static void SetProductShowNewType(
object target, Oblelor.Common.NewType value) {
			((Oblelor.Common.ProductShowInfo)target).NewType=value;
		}
		internal static void SetProductShowRecommendType(
object target, Oblelor.Common.RecommendType value) {
			((Oblelor.Common.ProductShowInfo)target).RecommendType=value;
		}
		internal static void SetProductShowPhoto(
object target, object value) {
			((Oblelor.Common.ProductShowInfo)target).Photo=(string)value;
		}
		/// <summary>
		/// float.Parse reads with the current culture, so "1.5" fails with FormatException where
		/// the decimal separator is a comma. A null string throws ArgumentNullException.
		/// </summary>
		internal static float ParseFloat(
object text) {
			return float.Parse((string)text);
		}
		/// <summary>
		/// The price is a double. A float from ParseFloat widens implicitly on the way in, so 0.1f
		/// arrives as about 0.10000000149 rather than 0.1.
		/// </summary>
		internal static void SetProductShowPrice(
object target, double value) {
			((Oblelor.Common.ProductShowInfo)target).Price=value;
		}
		internal static void SetProductShowClassID(
object target, int value) {
			((Oblelor.Common.ProductShowInfo)target).ClassID=value;
		}
		internal static void SetProductShowOrderID(
object target, int value) {
			((Oblelor.Common.ProductShowInfo)target).OrderID=value;
		}
		internal static void SetProductShowTitle(
object target, object value) {
			((Oblelor.Common.ProductShowInfo)target).Title=(string)value;
		}
		internal static void SetProductShowID(
object target, int value) {
			((Oblelor.Common.ProductShowInfo)target).ID=value;
		}
		internal static void SetPhotoHeight(
object target, int value) {
			((Oblelor.Common.PhotoInfo)target).PhotoHeight=value;
		}
		/// <summary>
		/// PhotoSize takes a long, unlike the int width and height, so sizes above int.MaxValue
		/// (2147483647) fit.
		/// </summary>
		internal static void SetPhotoSize(
object target, long value) {
			((Oblelor.Common.PhotoInfo)target).PhotoSize=value;
		}
		internal static void SetPhotoAddTime(
object target, System.DateTime value) {
			((Oblelor.Common.PhotoInfo)target).AddTime=value;
		}
		internal static void SetPhotoWidth(
object target, int value) {
			((Oblelor.Common.PhotoInfo)target).PhotoWidth=value;
		}
		internal static void SetPhotoFileExt(
object target, object value) {
			((Oblelor.Common.PhotoInfo)target).FileExt=(string)value;
		}
		internal static void SetPhotoRealName(
object target, object value) {
			((Oblelor.Common.PhotoInfo)target).RealName=(string)value;
		}
		internal static void SetPhotoName(
object target, object value) {
			((Oblelor.Common.PhotoInfo)target).PhotoName=(string)value;
		}
		internal static void SetPhotoID(
object target, int value) {
			((Oblelor.Common.PhotoInfo)target).PhotoID=value;
		}
		/// <summary>
		/// The TextStyleInfo colour and size values are stored as raw strings with no format check.
		/// The weights are bools.
		/// </summary>
		internal static void SetTextActiveColor(
object target, object value) {
			((Oblelor.Common.TextStyleInfo)target).ActiveColor=(string)value;
		}
		internal static void SetTextActiveWeight(
object target, bool value) {
			((Oblelor.Common.TextStyleInfo)target).ActiveWeight=value;
		}
		internal static void SetTextActiveSize(
object target, object value) {
			((Oblelor.Common.TextStyleInfo)target).ActiveSize=(string)value;
		}
		internal static void SetTextHoverColor(
object target, object value) {
			((Oblelor.Common.TextStyleInfo)target).HoverColor=(string)value;
		}
		internal static void SetTextHoverSize(
object target, object value) {
			((Oblelor.Common.TextStyleInfo)target).HoverSize=(string)value;
		}
		internal static void SetTextHoverWeight(
object target, bool value) {
			((Oblelor.Common.TextStyleInfo)target).HoverWeight=value;
		}
		/// <summary>
		/// Like the other colour setters, a null value is stored as null rather than replaced with
		/// a default.
		/// </summary>
		internal static void SetTextVisitedColor(
object target, object value) {
			((Oblelor.Common.TextStyleInfo)target).VisitedColor=(string)value;
		}
	}
}
