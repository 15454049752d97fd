/*
 * Copies the current row of an IDataReader into a MembershipInfo or a UserGroupInfo, looking up
 * each column by the field-name constants those classes expose. Both methods read only the row the
 * reader is already on, so the caller must have called Read first. Nullable columns are compared
 * with DBNull.Value before casting. Direct casts mean a column whose stored type differs from the
 * property type throws InvalidCastException rather than converting.
 */
using System;
using System.Data;

namespace Oblelor.Common
{
	public partial class SetDataReader
	{
		/// <summary>
		/// Returns null when the user index column is NULL; otherwise returns a new object with
		/// every mapped column copied.
		/// </summary>
		public static MembershipInfo SetMembershipInfo(IDataReader dr)
		{
            MembershipInfo minfo = null;

            bool IsDBNull;

            // Columns are read by name, so a result set without one of these columns makes the
            // indexer throw instead of skipping that field.
            IsDBNull = dr[MembershipInfo.FIELD_USERIDX] == DBNull.Value;

            if (IsDBNull == false)
            {
                minfo = new MembershipInfo()
                {
                    UserIdx = (int)dr[MembershipInfo.FIELD_USERIDX]
                };
            }
            else
            {
                // Leaving here before any other column is read means callers must check for null;
                // no partial object is ever returned.
                return minfo;
            }
                    
            IsDBNull = dr[MembershipInfo.FIELD_APPLICATIONNAME] == DBNull.Value;

            // Text columns fall back to string.Empty, so a NULL application name, nickname, email,
            // username, password or status never leaves a null in those properties.
            if (IsDBNull == false)
                minfo.ApplicationName = (string)dr[MembershipInfo.FIELD_APPLICATIONNAME];
            else
                minfo.ApplicationName = string.Empty;

            IsDBNull = dr[MembershipInfo.FIELD_NICKNAME] == DBNull.Value;

            if (IsDBNull == false)
                minfo.Nickname = (string)dr[MembershipInfo.FIELD_NICKNAME];
            else
                minfo.Nickname = string.Empty;

            IsDBNull = dr[MembershipInfo.FIELD_FORMATTEDNICKNAME] == DBNull.Value;

            if (IsDBNull == false)
                minfo.FormattedNickname = (string)dr[MembershipInfo.FIELD_FORMATTEDNICKNAME];
            else
                minfo.FormattedNickname = string.Empty;

            IsDBNull = dr[MembershipInfo.FIELD_EMAIL] == DBNull.Value;

            if (IsDBNull == false)
                minfo.Email = (string)dr[MembershipInfo.FIELD_EMAIL];
            else
                minfo.Email = string.Empty;

            IsDBNull = dr[MembershipInfo.FIELD_USERNAME] == DBNull.Value;

            if (IsDBNull == false)
                minfo.Username = (string)dr[MembershipInfo.FIELD_USERNAME];
            else
                minfo.Username = string.Empty;

            IsDBNull = dr[MembershipInfo.FIELD_PASSWORD] == DBNull.Value;

            if (IsDBNull == false)
                minfo.Password = (string)dr[MembershipInfo.FIELD_PASSWORD];
            else
                minfo.Password = string.Empty;

            IsDBNull = dr[MembershipInfo.FIELD_USERSTATUS] == DBNull.Value;

            if (IsDBNull == false)
                minfo.UserStatus = (string)dr[MembershipInfo.FIELD_USERSTATUS];
            else
                minfo.UserStatus = string.Empty;

            // Date and integer columns have no else branch, so a NULL leaves the property at
            // whatever value MembershipInfo gives it on construction.
            IsDBNull = dr[MembershipInfo.FIELD_INSERTDATE] == DBNull.Value;

            if (IsDBNull == false)
                minfo.InsertDate = (System.DateTime)dr[MembershipInfo.FIELD_INSERTDATE];

            IsDBNull = dr[MembershipInfo.FIELD_ISONLINE] == DBNull.Value;

            if (IsDBNull == false)
                minfo.IsOnline = (int)dr[MembershipInfo.FIELD_ISONLINE];

            IsDBNull = dr[MembershipInfo.FIELD_ISLOCKEDOUT] == DBNull.Value;

            if (IsDBNull == false)
                minfo.IsLockedOut = (int)dr[MembershipInfo.FIELD_ISLOCKEDOUT];

            IsDBNull = dr[MembershipInfo.FIELD_LOCKEDOUTDATE] == DBNull.Value;

            if (IsDBNull == false)
                minfo.LockedOutDate = (System.DateTime)dr[MembershipInfo.FIELD_LOCKEDOUTDATE];

            IsDBNull = dr[MembershipInfo.FIELD_LASTLOGINDATE] == DBNull.Value;

            if (IsDBNull == false)
                minfo.LastLoginDate = (System.DateTime)dr[MembershipInfo.FIELD_LASTLOGINDATE];

            IsDBNull = dr[MembershipInfo.FIELD_CREATEDDATE] == DBNull.Value;

            if (IsDBNull == false)
                minfo.CreatedDate = (System.DateTime)dr[MembershipInfo.FIELD_CREATEDDATE];

            IsDBNull = dr[MembershipInfo.FIELD_FAILPWANSERCOUNT] == DBNull.Value;

            if (IsDBNull == false)
                minfo.FailedPassWordAnswerCount = (int)dr[MembershipInfo.FIELD_FAILPWANSERCOUNT];

            IsDBNull = dr[MembershipInfo.FIELD_FAILPWANSERWINDOWSTART] == DBNull.Value;

            if (IsDBNull == false)
                minfo.FailedPasswordAnswerWindowStart = (System.DateTime)dr[MembershipInfo.FIELD_FAILPWANSERWINDOWSTART];

            // Unlike the earlier text columns, the question and answer have no string.Empty
            // fallback, so a NULL leaves each property at its initial value.
            IsDBNull = dr[MembershipInfo.FIELD_PASSWORDQUESTION] == DBNull.Value;

            if (IsDBNull == false)
                minfo.PasswordQuestion = (string)dr[MembershipInfo.FIELD_PASSWORDQUESTION];

            IsDBNull = dr[MembershipInfo.FIELD_PASSWORDANSWER] == DBNull.Value;

            if (IsDBNull == false)
                minfo.PasswordAnswer = (string)dr[MembershipInfo.FIELD_PASSWORDANSWER];

            return minfo;
		}
        
		/// <summary>
		/// Only the group name is checked for NULL; a NULL in user index, username, group index,
		/// group type or parent group index makes its direct cast throw.
		/// </summary>
		public static UserGroupInfo SetUserGroupInfo(IDataReader dr)
		{
            UserGroupInfo ugInfo = null;

            bool IsDBNull;

            ugInfo = new UserGroupInfo();

            ugInfo.UserIdx = (int)dr[UserGroupInfo.FIELD_USERIDX];

            ugInfo.Username = (string)dr[UserGroupInfo.FIELD_USERNAME];

            ugInfo.GroupIdx = (int)dr[UserGroupInfo.FIELD_GROUPIDX];

            // Unboxing into GroupType works only when the column's boxed type matches the enum's
            // underlying type, and a number with no matching enum member is still stored without
            // error.
            ugInfo.GroupType = (GroupType)dr[UserGroupInfo.FIELD_GROUPTYPE];
                    
            IsDBNull = dr[UserGroupInfo.FIELD_GROUPNAME] == DBNull.Value;

            if (IsDBNull == false)
                ugInfo.GroupName = (string)dr[UserGroupInfo.FIELD_GROUPNAME];
            else
                ugInfo.GroupName = string.Empty;

            // A NULL parent index throws here instead of falling back to a default.
            ugInfo.ParentGroupIdx = (int)dr[UserGroupInfo.FIELD_PARENTGROUPIDX];

            return ugInfo;
		}
	}
}
