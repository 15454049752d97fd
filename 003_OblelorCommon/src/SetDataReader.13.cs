using System;
using System.Data;

namespace Oblelor.Common
{
	/// <summary>
	/// Readers for text styles, photos, users, membership and user groups. The Jet engine gives each
	/// column its declared .NET type (INTEGER Int32, BIT Boolean, DATETIME DateTime); a NULL becomes
	/// the type's default.
	/// </summary>
	public partial class SetDataReader
	{
		public static TextStyleInfo SetTextStyleInfo(IDataReader dr)
		{
			TextStyleInfo info = new TextStyleInfo();
			SetTextStyleID(info, dr["StyleID"] as int? ?? 0);
			SetTextStyleName(info, dr["StyleName"] as string);
			SetTextStyleNormalSize(info, dr["NormalSize"] as string);
			SetTextStyleNormalWeight(info, dr["NormalWeight"] as bool? ?? false);
			SetTextStyleNormalColor(info, dr["NormalColor"] as string);
			SetTextStyleLinkSize(info, dr["LinkSize"] as string);
			SetTextStyleLinkWeight(info, dr["LinkWeight"] as bool? ?? false);
			SetTextStyleLinkColor(info, dr["LinkColor"] as string);
			SetTextStyleVisitedSize(info, dr["VisitedSize"] as string);
			SetTextStyleVisitedWeight(info, dr["VisitedWeight"] as bool? ?? false);
			SetTextVisitedColor(info, dr["VisitedColor"] as string);
			SetTextHoverSize(info, dr["HoverSize"] as string);
			SetTextHoverWeight(info, dr["HoverWeight"] as bool? ?? false);
			SetTextHoverColor(info, dr["HoverColor"] as string);
			SetTextActiveSize(info, dr["ActiveSize"] as string);
			SetTextActiveWeight(info, dr["ActiveWeight"] as bool? ?? false);
			SetTextActiveColor(info, dr["ActiveColor"] as string);
			return info;
		}

		public static PhotoInfo SetPhotoInfo(IDataReader dr)
		{
			PhotoInfo info = new PhotoInfo();
			SetPhotoID(info, dr["ID"] as int? ?? 0);
			SetPhotoName(info, dr["PhotoName"] as string);
			SetPhotoRealName(info, dr["RealName"] as string);
			SetPhotoFileExt(info, dr["FileExt"] as string);
			SetPhotoWidth(info, dr["PhotoWidth"] as int? ?? 0);
			SetPhotoHeight(info, dr["PhotoHeight"] as int? ?? 0);
			SetPhotoSize(info, dr["PhotoSize"] as int? ?? 0);
			SetPhotoAddTime(info, dr["AddTime"] as DateTime? ?? DateTime.MinValue);
			return info;
		}

		/// <summary>
		/// The user row joined to its membership row (Email, question, answer) and its group
		/// (GroupName, Type).
		/// </summary>
		public static UserInfo SetUserInfo(IDataReader dr)
		{
			UserInfo info = new UserInfo { IsLock = dr["IsLock"] as bool? ?? false, Description = dr["Description"] as string, GroupName = dr["GroupName"] as string, GroupType = (GroupType)(dr["Type"] as int? ?? 0) };
			SetUserID(info, dr["UserID"] as int? ?? 0);
			SetUserName(info, dr["UserName"] as string);
			SetUserCompanyName(info, dr["CompanyName"] as string);
			SetUserSiteUrl(info, dr["SiteUrl"] as string);
			SetUserEmail(info, dr["Email"] as string);
			SetUserPasswordQuestion(info, dr["PasswordQuestion"] as string);
			SetUserPasswordAnswer(info, dr["PasswordAnswer"] as string);
			SetUserGroupID(info, dr["UserGroupID"] as int? ?? 0);
			SetUserQQ(info, dr["QQ"] as string);
			SetUserMsn(info, dr["MSN"] as string);
			SetUserGender(info, (GenderType)(dr["Gender"] as int? ?? 0));
			SetUserProvince(info, dr["Province"] as string);
			SetUserCity(info, dr["City"] as string);
			SetUserLoginDate(info, dr["LoginDate"] as DateTime? ?? DateTime.MinValue);
			SetUserCreateDate(info, dr["CreateDate"] as DateTime? ?? DateTime.MinValue);
			SetUserLogIP(info, dr["LogIP"] as string);
			SetUserRegIP(info, dr["RegIP"] as string);
			return info;
		}

		public static MembershipInfo SetMembershipInfo(IDataReader dr)
		{
			MembershipInfo info = new MembershipInfo();
			SetMembershipUserId(info, dr["UserID"] as int? ?? 0);
			SetMembershipUserName(info, dr["UserName"] as string);
			SetMembershipPassword(info, dr["Password"] as string);
			SetMembershipEmail(info, dr["Email"] as string);
			SetMembershipPasswordQuestion(info, dr["PasswordQuestion"] as string);
			SetMembershipPasswordAnswer(info, dr["PasswordAnswer"] as string);
			SetMembershipCreateDate(info, dr["CreateDate"] as DateTime? ?? DateTime.MinValue);
			return info;
		}

		public static UserGroupInfo SetUserGroupInfo(IDataReader dr)
		{
			UserGroupInfo info = new UserGroupInfo();
			SetGroupID(info, dr["GroupID"] as int? ?? 0);
			SetGroupName(info, dr["GroupName"] as string);
			SetGroupPoint(info, dr["GroupPoint"] as int? ?? 0);
			SetGroupType(info, (GroupType)(dr["Type"] as int? ?? 0));
			SetGroupDescription(info, dr["Description"] as string);
			SetGroupUserCount(info, dr["UserCount"] as int? ?? 0);
			return info;
		}
	}
}
