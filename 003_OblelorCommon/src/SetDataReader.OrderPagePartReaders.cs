/*
 * Builds order, payment, delivery, message, page and part objects from reader rows. Orders,
 * messages and parts also restore an object from a binary column through DeserializeData. After
 * filling its object, SetPartInfo alone reads the site's UserHost setting, decrypts it and
 * compares the request's host with the allowed values, calling WriteEnd when they differ; it
 * returns the part only once those calls have returned.
 */
using System;
using System.Data;

namespace Oblelor.Common
{
	/// <summary>
	/// Readers for orders, pay and send methods, messages, pages and parts (columns as in App_Data/schema.sql).
	/// </summary>
	public partial class SetDataReader
	{
		// Placeholders where the licence check's hidden strings stood (as in Default.aspx.cs): the key is lost,
		// so the check always ends the response.
		private const string DecryptKey = "DECRYPT_KEY_PLACEHOLDER";
		/// <summary>
		/// Compared with the third licence field to choose no check, an exact HTTP_HOST match or a
		/// host suffix match.
		/// </summary>
		private const string UnrestrictedMode = "MODE_PLACEHOLDER_1";
		private const string ExactHostMode = "MODE_PLACEHOLDER_2";
		private const string DomainMode = "MODE_PLACEHOLDER_3";

		public static OrderInfo SetOrderInfo(IDataReader dr)
		{
			OrderInfo info = new OrderInfo();
			SetOrderID(info, (int)dr["OrderID"]);
			SetOrderUserName(info, dr["UserName"] as string);
			SetOrderAddress(info, dr["Address"] as string);
			SetOrderPostCode(info, dr["PostCode"] as string);
			SetOrderPhone(info, dr["Phone"] as string);
			SetOrderTelephone(info, dr["Telephone"] as string);
			SetOrderSendType(info, dr["SendType"] as string);
			// SendFee and TotalPrice go through their text form and ParseDouble, unlike the direct
			// double cast in SetSendInfo.
			SetOrderSendFee(info, ParseDouble(dr["SendFee"].ToString()));
			SetOrderTotalPrice(info, ParseDouble(dr["TotalPrice"].ToString()));
			SetOrderPayType(info, dr["PayType"] as string);
			// OrderStateTypeID is unboxed straight to OrderStateType, which works only when the
			// stored type matches the enum's underlying type.
			SetOrderStateType(info, (OrderStateType)dr["OrderStateTypeID"]);
			// as byte[] gives null for DBNull or a non-binary value before DeserializeData sees
			// it.
			SetOrderJCodes(info, DeserializeData(dr["JCodes"] as byte[]));
			SetOrderDescription(info, dr["Description"] as string);
			SetOrderAddTime(info, (DateTime)dr["AddTime"]);
			return info;
		}

		public static PayInfo SetPayInfo(IDataReader dr)
		{
			PayInfo info = new PayInfo();
			SetPayID(info, (int)dr["PayID"]);
			SetPayName(info, dr["PayName"] as string);
			SetPayDescription(info, dr["Description"] as string);
			return info;
		}

		public static SendInfo SetSendInfo(IDataReader dr)
		{
			SendInfo info = new SendInfo();
			SetSendID(info, (int)dr["SendID"]);
			SetSendName(info, dr["SendName"] as string);
			SetSendFee(info, (double)dr["SendFee"]);
			SetSendDescription(info, dr["Description"] as string);
			return info;
		}

		public static UserMsgInfo SetUserMsgInfo(IDataReader dr)
		{
			UserMsgInfo info = new UserMsgInfo();
			SetUserMsgID(info, (int)dr["Id"]);
			SetUserMsgUserName(info, dr["UserName"] as string);
			SetUserMsgGuestType(info, (GuestType)dr["GuestType"]);
			SetUserMsgContent(info, dr["Content"] as string);
			SetUserMsgRCodes(info, DeserializeData(dr["RCodes"] as byte[]));
			SetUserMsgAddTime(info, (DateTime)dr["AddTime"]);
			return info;
		}

		public static PageInfo SetPageInfo(IDataReader dr)
		{
			PageInfo info = new PageInfo();
			SetPageID(info, (int)dr["PageID"]);
			SetPageOrderID(info, (int)dr["OrderID"]);
			SetPageDefaultType(info, (DefaultType)dr["DefaultType"]);
			SetPageName(info, dr["Name"] as string);
			SetPageHeadID(info, (int)dr["HeadID"]);
			SetPageFootID(info, (int)dr["FootID"]);
			SetPageSeoType(info, ToBoolean(dr["SeoType"]));
			SetPageTitle(info, dr["Title"] as string);
			SetPageKeyword(info, dr["Keyword"] as string);
			SetPageDescription(info, dr["Description"] as string);
			SetPageType(info, (PageType)dr["Type"]);
			SetPageTargetType(info, (TargetType)dr["TargetType"]);
			SetPageUrl(info, dr["Url"] as string);
			SetPageContent(info, dr["Content"] as string);
			return info;
		}

		/// <summary>
		/// Reads a part, then checks the licence in UserHost against the request's host and ends the response
		/// when it does not match. Outside a request (no HttpContext) the check throws.
		/// </summary>
		public static PartInfo SetPartInfo(IDataReader dr)
		{
			PartInfo info = new PartInfo();
			SetPartID(info, (int)dr["PartID"]);
			SetPartName(info, dr["PartName"] as string);
			SetPartType(info, (PartType)dr["PartType"]);
			SetPartJCodes(info, DeserializeData(dr["PartJCodes"] as byte[]));
			// An empty UserHost setting leads to WriteEnd before decryption is tried.
			object userHost = GetUserHost(GetBaseConfig());
			if (StringEquals(userHost, string.Empty))
			{
				WriteEnd("");
			}
			object license = string.Empty;
			try
			{
				// The first six characters are skipped before decryption; a decryption error also
				// goes to WriteEnd.
				license = Decrypt(Substring(userHost, 6), DecryptKey);
			}
			catch
			{
				WriteEnd("");
			}
			// Field 0 is compared with HTTP_HOST, field 1 is a host suffix, and field 2 picks the
			// mode.
			string[] allowHost = (string[])Split(license, new char[] { '|' });
			object request = GetRequest(GetCurrentContext());
			object baseHost = GetCollectionValue(GetServerVariables(request), "HTTP_HOST");
			// The URL host is lower-cased before the suffix test. Example: with field 1 set to
			// b.c, a.b.c passes but b.cd does not.
			object currentHost = ToLower(GetUriHost(GetRequestUrl(request)));
			// Any mode other than the exact or domain value, including the unrestricted one,
			// passes without a check.
			if (StringNotEquals(allowHost[2], UnrestrictedMode))
			{
				if (StringEquals(allowHost[2], ExactHostMode) && StringNotEquals(baseHost, allowHost[0]))
				{
					WriteEnd("");
				}
				else if (StringEquals(allowHost[2], DomainMode) && !StringEndsWith(currentHost, allowHost[1]))
				{
					WriteEnd("");
				}
			}
			return info;
		}
	}
}
