/*
 * Sets one property at a time on the plain info classes, one static method per property, with the
 * value passed as object or as an already-converted type. Each method casts its first argument to
 * one fixed class and sets one property, so the target must already be an instance of that class.
 * Any other object throws InvalidCastException before anything is written. Text properties take
 * object and cast it to string, while numbers, flags, dates and enum states arrive typed, so the
 * caller converts those first. ParseDouble is the one helper that returns a value instead of
 * assigning it, turning text into a double like those the double-typed setters accept.
 */
using System;

namespace Oblelor.Common
{
	/// <summary>
	/// 数据读取赋值类
	/// </summary>
	public partial class SetDataReader
	{
		/// <summary>
		/// Flags arrive as bool already, so true is stored in VisitedWeight with no conversion
		/// here.
		/// </summary>
		internal static void SetTextStyleVisitedWeight(object info, bool value)
		{
			((TextStyleInfo)info).VisitedWeight = value;
		}

		/// <summary>
		/// Casting object to string leaves a null reference as null. Any boxed non-string,
		/// including DBNull.Value, makes the cast throw InvalidCastException.
		/// </summary>
		internal static void SetTextStyleVisitedSize(object info, object value)
		{
			((TextStyleInfo)info).VisitedSize = (string)value;
		}

		internal static void SetTextStyleLinkColor(object info, object value)
		{
			((TextStyleInfo)info).LinkColor = (string)value;
		}

		internal static void SetTextStyleLinkWeight(object info, bool value)
		{
			((TextStyleInfo)info).LinkWeight = value;
		}

		internal static void SetTextStyleLinkSize(object info, object value)
		{
			((TextStyleInfo)info).LinkSize = (string)value;
		}

		internal static void SetTextStyleNormalColor(object info, object value)
		{
			((TextStyleInfo)info).NormalColor = (string)value;
		}

		internal static void SetTextStyleNormalWeight(object info, bool value)
		{
			((TextStyleInfo)info).NormalWeight = value;
		}

		internal static void SetTextStyleNormalSize(object info, object value)
		{
			((TextStyleInfo)info).NormalSize = (string)value;
		}

		internal static void SetTextStyleName(object info, object value)
		{
			((TextStyleInfo)info).StyleName = (string)value;
		}

		/// <summary>
		/// The id is stored as given; zero or negative values are not rejected here.
		/// </summary>
		internal static void SetTextStyleID(object info, int value)
		{
			((TextStyleInfo)info).StyleID = value;
		}

		/// <summary>
		/// DateTime is a value type, so the timestamp is copied into the FilesInfo, and later
		/// changes to the caller's variable do not reach it.
		/// </summary>
		internal static void SetFilesAddTime(object info, DateTime value)
		{
			((FilesInfo)info).AddTime = value;
		}

		internal static void SetFilesDownCount(object info, int value)
		{
			((FilesInfo)info).DownCount = value;
		}

		internal static void SetFilesFileSize(object info, int value)
		{
			((FilesInfo)info).FileSize = value;
		}

		internal static void SetFilesFileExt(object info, object value)
		{
			((FilesInfo)info).FileExt = (string)value;
		}

		internal static void SetFilesRealName(object info, object value)
		{
			((FilesInfo)info).RealName = (string)value;
		}

		internal static void SetFilesFileName(object info, object value)
		{
			((FilesInfo)info).FileName = (string)value;
		}

		internal static void SetFilesFileID(object info, int value)
		{
			((FilesInfo)info).FileID = value;
		}

		internal static void SetUserMsgAddTime(object info, DateTime value)
		{
			((UserMsgInfo)info).AddTime = value;
		}

		internal static void SetUserMsgRCodes(object info, object value)
		{
			((UserMsgInfo)info).RCodes = (string)value;
		}

		internal static void SetUserMsgContent(object info, object value)
		{
			((UserMsgInfo)info).MsgContent = (string)value;
		}

		/// <summary>
		/// Enum values pass straight through, so an integer cast to GuestType that matches no named
		/// member is stored as it is.
		/// </summary>
		internal static void SetUserMsgGuestType(object info, GuestType value)
		{
			((UserMsgInfo)info).GuestType = value;
		}

		internal static void SetUserMsgUserName(object info, object value)
		{
			((UserMsgInfo)info).UserName = (string)value;
		}

		internal static void SetUserMsgID(object info, int value)
		{
			((UserMsgInfo)info).MsgID = value;
		}

		internal static void SetOrderAddTime(object info, DateTime value)
		{
			((OrderInfo)info).AddTime = value;
		}

		internal static void SetOrderDescription(object info, object value)
		{
			((OrderInfo)info).Description = (string)value;
		}

		internal static void SetOrderJCodes(object info, object value)
		{
			((OrderInfo)info).JCodes = (string)value;
		}

		/// <summary>
		/// OrderStateType values pass through the same way, with no check against the named states.
		/// </summary>
		internal static void SetOrderStateType(object info, OrderStateType value)
		{
			((OrderInfo)info).OrderStateType = value;
		}

		internal static void SetOrderPayType(object info, object value)
		{
			((OrderInfo)info).PayType = (string)value;
		}

		/// <summary>
		/// Turns a string held as object into a double and returns it rather than assigning it to
		/// any info object.
		/// </summary>
		internal static double ParseDouble(object text)
		{
			// double.Parse uses the current culture, so "12.5" gives 12.5 where the decimal
			// separator is a dot but may be read differently where it is a comma. A null string
			// throws ArgumentNullException, an empty or non-numeric string throws FormatException,
			// and a non-string object fails the cast with InvalidCastException.
			return double.Parse((string)text);
		}

		/// <summary>
		/// Fees and prices are held as double, so an amount such as 0.1 is stored as a binary
		/// approximation rather than an exact decimal.
		/// </summary>
		internal static void SetOrderSendFee(object info, double value)
		{
			((OrderInfo)info).SendFee = value;
		}

		internal static void SetOrderTotalPrice(object info, double value)
		{
			((OrderInfo)info).TotalPrice = value;
		}

		internal static void SetOrderSendType(object info, object value)
		{
			((OrderInfo)info).SendType = (string)value;
		}

		internal static void SetOrderTelephone(object info, object value)
		{
			((OrderInfo)info).Telephone = (string)value;
		}

		internal static void SetOrderPhone(object info, object value)
		{
			((OrderInfo)info).Phone = (string)value;
		}

		internal static void SetOrderPostCode(object info, object value)
		{
			((OrderInfo)info).PostCode = (string)value;
		}

		internal static void SetOrderAddress(object info, object value)
		{
			((OrderInfo)info).Address = (string)value;
		}

		internal static void SetOrderUserName(object info, object value)
		{
			((OrderInfo)info).UserName = (string)value;
		}

		internal static void SetOrderID(object info, int value)
		{
			((OrderInfo)info).OrderID = value;
		}

		internal static void SetPayDescription(object info, object value)
		{
			((PayInfo)info).Description = (string)value;
		}

		internal static void SetPayName(object info, object value)
		{
			((PayInfo)info).PayName = (string)value;
		}

		internal static void SetPayID(object info, int value)
		{
			((PayInfo)info).PayID = value;
		}

		internal static void SetSendDescription(object info, object value)
		{
			((SendInfo)info).Description = (string)value;
		}

		/// <summary>
		/// SendInfo and OrderInfo each keep their own SendFee field, so setting the fee on a
		/// delivery method does not change the fee already stored on any order.
		/// </summary>
		internal static void SetSendFee(object info, double value)
		{
			((SendInfo)info).SendFee = value;
		}

		internal static void SetSendName(object info, object value)
		{
			((SendInfo)info).SendName = (string)value;
		}

		internal static void SetSendID(object info, int value)
		{
			((SendInfo)info).SendID = value;
		}

		/// <summary>
		/// Counts are stored as given; nothing here checks them against the real number of files or
		/// subclasses.
		/// </summary>
		internal static void SetDownClassFileCount(object info, int value)
		{
			((DownClassInfo)info).FileCount = value;
		}

		internal static void SetDownClassName(object info, object value)
		{
			((DownClassInfo)info).ClassName = (string)value;
		}

		internal static void SetDownClassOrderID(object info, int value)
		{
			((DownClassInfo)info).OrderID = value;
		}

		internal static void SetDownClassSubCount(object info, int value)
		{
			((DownClassInfo)info).SubCount = value;
		}

		internal static void SetDownClassParentID(object info, int value)
		{
			((DownClassInfo)info).ParentID = value;
		}

		internal static void SetDownClassID(object info, int value)
		{
			((DownClassInfo)info).ClassID = value;
		}

		internal static void SetDownShowFileSize(object info, int value)
		{
			((DownShowInfo)info).FileSize = value;
		}

		internal static void SetDownShowFileName(object info, object value)
		{
			((DownShowInfo)info).FileName = (string)value;
		}

		internal static void SetDownShowClassName(object info, object value)
		{
			((DownShowInfo)info).ClassName = (string)value;
		}

		internal static void SetDownShowUploadDate(object info, DateTime value)
		{
			((DownShowInfo)info).UploadDate = value;
		}

		internal static void SetDownShowContent(object info, object value)
		{
			((DownShowInfo)info).DownContent = (string)value;
		}

		internal static void SetDownShowDescription(object info, object value)
		{
			((DownShowInfo)info).Description = (string)value;
		}

		internal static void SetDownShowDownCount(object info, int value)
		{
			((DownShowInfo)info).DownCount = value;
		}

		internal static void SetDownShowRealName(object info, object value)
		{
			((DownShowInfo)info).RealName = (string)value;
		}

		/// <summary>
		/// RecommendType values pass through with no check against the named members.
		/// </summary>
		internal static void SetDownShowRecommendType(object info, RecommendType value)
		{
			((DownShowInfo)info).RecommendType = value;
		}

		internal static void SetDownShowPhoto(object info, object value)
		{
			((DownShowInfo)info).Photo = (string)value;
		}

		internal static void SetDownShowClassID(object info, int value)
		{
			((DownShowInfo)info).ClassID = value;
		}

		internal static void SetDownShowOrderID(object info, int value)
		{
			((DownShowInfo)info).OrderID = value;
		}

		internal static void SetDownShowTitle(object info, object value)
		{
			((DownShowInfo)info).Title = (string)value;
		}

		/// <summary>
		/// ID on DownShowInfo writes its _downid field.
		/// </summary>
		internal static void SetDownShowID(object info, int value)
		{
			((DownShowInfo)info).ID = value;
		}
	}
}
