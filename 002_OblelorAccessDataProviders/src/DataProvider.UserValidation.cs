/*
 * Checks user names, passwords and password answers against the database, locks or unlocks users,
 * and deletes users. Each check runs its query inside using, so the reader and its connection
 * close, and the result depends only on whether a row comes back. Password and answer checks also
 * reject locked users, meaning those with IsLock other than 0. Deleting a user removes the
 * Oblelor_Users row by name and then the membership row through DelMembershipInfoByUserName.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Oblelor.Common;

namespace Oblelor.AccessDataProviders
{
	public partial class DataProvider
	{
		#region Members

		/// <summary>
		/// 判断用户名是否存在
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetUserIsExist(string username)
		{
			string sCommandText = ("SELECT UserID FROM Oblelor_Users WHERE UserName=@UserName");
			DbParameter[] cmdParms = new DbParameter[]
			{
				DbHelper.CreateDbParameter("@UserName",DbType.String,username)
			};

			bool isExist = false;
			using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sCommandText, cmdParms))
			{
				if (dr.Read())
				{
					isExist = true;
				}
			}
			return isExist;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ValidateUser(string username, string password)
		{
			// The inner join returns a row only when the user exists, is unlocked and has a
			// membership Password equal to the MD5 hash, so any one of these failing gives false.
			string sCommandTxt = "SELECT u.UserID FROM (SELECT UserID FROM Oblelor_Users WHERE UserName=@UserName AND IsLock=0) u INNER JOIN (SELECT UserID FROM Web_UserMembership WHERE Password=@Password) m ON m.UserID=u.UserID";
			string passwordHash = (Public.MD5(password));
			DbParameter[] cmdParms =
			{
				DbHelper.CreateDbParameter("@UserName",DbType.String ,username),
				DbHelper.CreateDbParameter("@Password",DbType.String ,passwordHash)
			};

			bool result = false;
			using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sCommandTxt, cmdParms))
			{
				if (dr.Read())
				{
					result = true;
				}
			}
			return result;
		}
		/// <summary>
		/// 判断用户名密码指定提示问题的回答是否正确
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetUserIsExist(string username, string answer)
		{
			// Same shape as ValidateUser, but the answer is compared as given, without hashing.
			string sCommandText = "SELECT u.UserID FROM (SELECT UserID FROM Oblelor_Users WHERE UserName=@UserName AND IsLock=0) u INNER JOIN (SELECT UserID FROM Web_UserMembership WHERE PasswordAnswer=@Answer) m ON m.UserID=u.UserID";
			DbParameter[] cmdParms =
			{
				DbHelper.CreateDbParameter("@UserName",DbType.String ,username),
				DbHelper.CreateDbParameter("@Answer",DbType.String ,answer)
			};
			using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sCommandText, cmdParms))
			{
				if (dr.Read())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 锁定用户
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int UpdateUserLock(bool isLock, string ids)
		{
			// The id list is rebuilt by SanitizeIdList to integers and commas only, e.g. "3, x,5"
			// becomes IN (3,5); the return value is the number of rows changed.
			string sCommandTxt = "UPDATE Oblelor_Users SET IsLock=@IsLock WHERE UserID IN (" + SanitizeIdList(ids) + ")";
			DbParameter[] cmdParms = new DbParameter[1];
			cmdParms[0] = DbHelper.CreateDbParameter("@IsLock", DbType.Int32, isLock);

			int resultCount = DbHelper.ExecuteNonQuery(CommandType.Text, sCommandTxt, cmdParms);
			return resultCount;
		}
		/// <summary>
		/// 删除用户[单个]
		/// </summary>
		/// <param name="userID">用户编号</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DelUserInfoByID(int userID)
		{
			// The user is looked up first to get the name used by both deletes; an unknown id does
			// nothing.
			UserInfo userInfo = GetUserInfoByUserID(userID);
			if ((userInfo != null))
			{
				string userName = userInfo.UserName;
				string sCommandTxt = string.Empty;
				sCommandTxt = "DELETE FROM Oblelor_Users WHERE UserName=@UserName";
				DbParameter[] cmdParms =
				{
					DbHelper.CreateDbParameter("@UserName", DbType.String, userName)
				};
				DbHelper.ExecuteNonQuery(CommandType.Text, sCommandTxt, cmdParms);
				DelMembershipInfoByUserName(userName);
			}
		}
		/// <summary>
		/// 删除用户[多个]
		/// </summary>
		/// <param name="ids">多个用户编号</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DelUserInfoByIds(string ids)
		{
			// Each piece goes through ParseInt, so an empty or non-numeric piece throws
			// FormatException after earlier users are already deleted.
			string[] idArr = ids.Split(',');
			for (int i = 0; i < idArr.Length; i++)
			{
				string id = idArr[i];
				DelUserInfoByID(ParseInt(id));
			}
		}

		/// <summary>
		/// Keeps only pieces that int.TryParse accepts after trimming, joined by commas without
		/// spaces; null or empty input gives an empty string.
		/// </summary>
		private static string SanitizeIdList(string ids)
		{
			if (string.IsNullOrEmpty(ids))
				return string.Empty;
			StringBuilder sb = new StringBuilder();
			foreach (string part in ids.Split(','))
			{
				int id;
				if (int.TryParse(part.Trim(), out id))
				{
					if (sb.Length > 0)
						sb.Append(',');
					sb.Append(id);
				}
			}
			return sb.ToString();
		}

		#endregion
	}
}
