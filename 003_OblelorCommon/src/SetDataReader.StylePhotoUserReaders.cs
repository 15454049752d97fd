/*
 * Fills text-style, photo, user, membership and user-group objects from the current reader row.
 * Most methods create the object, copy each named column through a setter and return it;
 * SetUserInfo also sets four properties in an object initializer before its setters run. Bool, int
 * and DateTime columns are cast directly and throw on DBNull, while text columns read with as
 * string give null.
 */
using System;
using System.Data;

namespace Oblelor.Common
{
	/// <summary>
	/// Readers for text styles, photos, users, membership and user groups.
	/// </summary>
	public partial class SetDataReader
	{
		public static TextStyleInfo SetTextStyleInfo(IDataReader dr)
		{
			TextStyleInfo info = new TextStyleInfo();
			SetTextStyleID(info, (int)dr["StyleID"]);
			SetTextStyleName(info, dr["StyleName"] as string);
			// Each link state (normal, link, visited, hover, active) has a size, a weight flag and
			// a colour; sizes and colours stay as text.
			SetTextStyleNormalSize(info, dr["NormalSize"] as string);
			// Weight columns must hold booleans, since unboxing to bool throws on DBNull or on a
			// stored int 0 or 1.
			SetTextStyleNormalWeight(info, (bool)dr["NormalWeight"]);
			SetTextStyleNormalColor(info, dr["NormalColor"] as string);
			SetTextStyleLinkSize(info, dr["LinkSize"] as string);
			SetTextStyleLinkWeight(info, (bool)dr["LinkWeight"]);
			SetTextStyleLinkColor(info, dr["LinkColor"] as string);
			SetTextStyleVisitedSize(info, dr["VisitedSize"] as string);
			SetTextStyleVisitedWeight(info, (bool)dr["VisitedWeight"]);
			// From the visited colour on, the setter names leave out Style, but they fill the same
			// object.
			SetTextVisitedColor(info, dr["VisitedColor"] as string);
			SetTextHoverSize(info, dr["HoverSize"] as string);
			SetTextHoverWeight(info, (bool)dr["HoverWeight"]);
			SetTextHoverColor(info, dr["HoverColor"] as string);
			SetTextActiveSize(info, dr["ActiveSize"] as string);
			SetTextActiveWeight(info, (bool)dr["ActiveWeight"]);
			SetTextActiveColor(info, dr["ActiveColor"] as string);
			return info;
		}

		public static PhotoInfo SetPhotoInfo(IDataReader dr)
		{
			PhotoInfo info = new PhotoInfo();
			SetPhotoID(info, (int)dr["ID"]);
			SetPhotoName(info, dr["PhotoName"] as string);
			SetPhotoRealName(info, dr["RealName"] as string);
			SetPhotoFileExt(info, dr["FileExt"] as string);
			// Width, height and size must be int columns, because a long or short value fails the
			// unboxing cast.
			SetPhotoWidth(info, (int)dr["PhotoWidth"]);
			SetPhotoHeight(info, (int)dr["PhotoHeight"]);
			SetPhotoSize(info, (int)dr["PhotoSize"]);
			SetPhotoAddTime(info, (DateTime)dr["AddTime"]);
			return info;
		}

		/// <summary>
		/// The user row joined to its membership row (Email, question, answer) and its group
		/// (GroupName, Type).
		/// </summary>
		public static UserInfo SetUserInfo(IDataReader dr)
		{
			// IsLock, Description, GroupName and GroupType are set here, not through setters; Type
			// from the group row is read as int and converted to GroupType.
			UserInfo info = new UserInfo { IsLock = (bool)dr["IsLock"], Description = dr["Description"] as string, GroupName = dr["GroupName"] as string, GroupType = (GroupType)(int)dr["Type"] };
			SetUserID(info, (int)dr["UserID"]);
			SetUserName(info, dr["UserName"] as string);
			SetUserCompanyName(info, dr["CompanyName"] as string);
			SetUserSiteUrl(info, dr["SiteUrl"] as string);
			SetUserEmail(info, dr["Email"] as string);
			SetUserPasswordQuestion(info, dr["PasswordQuestion"] as string);
			SetUserPasswordAnswer(info, dr["PasswordAnswer"] as string);
			SetUserGroupID(info, (int)dr["UserGroupID"]);
			SetUserQQ(info, dr["QQ"] as string);
			SetUserMsn(info, dr["MSN"] as string);
			SetUserGender(info, (GenderType)(int)dr["Gender"]);
			SetUserProvince(info, dr["Province"] as string);
			SetUserCity(info, dr["City"] as string);
			// LoginDate and CreateDate must hold dates, because DBNull makes the cast throw.
			SetUserLoginDate(info, (DateTime)dr["LoginDate"]);
			SetUserCreateDate(info, (DateTime)dr["CreateDate"]);
			SetUserLogIP(info, dr["LogIP"] as string);
			SetUserRegIP(info, dr["RegIP"] as string);
			return info;
		}

		public static MembershipInfo SetMembershipInfo(IDataReader dr)
		{
			MembershipInfo info = new MembershipInfo();
			SetMembershipUserId(info, (int)dr["UserID"]);
			SetMembershipUserName(info, dr["UserName"] as string);
			// Password is copied exactly as stored, with no change here.
			SetMembershipPassword(info, dr["Password"] as string);
			SetMembershipEmail(info, dr["Email"] as string);
			SetMembershipPasswordQuestion(info, dr["PasswordQuestion"] as string);
			SetMembershipPasswordAnswer(info, dr["PasswordAnswer"] as string);
			SetMembershipCreateDate(info, (DateTime)dr["CreateDate"]);
			return info;
		}

		public static UserGroupInfo SetUserGroupInfo(IDataReader dr)
		{
			UserGroupInfo info = new UserGroupInfo();
			SetGroupID(info, (int)dr["GroupID"]);
			SetGroupName(info, dr["GroupName"] as string);
			SetGroupPoint(info, (int)dr["GroupPoint"]);
			SetGroupType(info, (GroupType)(int)dr["Type"]);
			SetGroupDescription(info, dr["Description"] as string);
			// UserCount has to be supplied by the reader's query along with the group columns.
			SetGroupUserCount(info, (int)dr["UserCount"]);
			return info;
		}
	}
}
