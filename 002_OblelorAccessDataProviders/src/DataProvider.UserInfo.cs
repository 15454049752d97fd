/*
 * Stores user profiles in an OleDb table linked to membership records. AddUser first creates a
 * membership record through AddMembershipInfo, then inserts the profile row under the id that call
 * returns. UpdateUserInfo overwrites every profile column of one row, matched by UserID.
 * UpdateUserGroupID moves a comma-separated list of users into one group at once. All statements
 * run through DbHelper with parameters in the same order as their placeholders in the SQL.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;

using System.Web;

using System.Data.Common;

using Oblelor;
using Oblelor.Common;

namespace Oblelor.AccessDataProviders
{
	public partial class DataProvider
	{
		public int AddUser( UserInfo user )
		{
			// Only the login-related fields are copied into the membership record; the
			// profile-only fields go to the Oblelor_Users insert below.
			MembershipInfo membership = new MembershipInfo();
			membership.CreateDate = user.CreateDate;
			membership.Email = user.Email;
			membership.Password = user.Password;
			membership.PasswordAnswer = user.PasswordAnswer;
			membership.PasswordQuestion = user.PasswordQuestion;
			membership.UserName = user.UserName;
			// This call must come first: its return value becomes the UserID written into the
			// profile row, so both records share one id.
			user.UserID = AddMembershipInfo( membership );

			string sqlText = @"INSERT INTO [Oblelor_Users] ( [UserID], [UserName], [CompanyName], [SiteUrl], [UserGroupID], [QQ], [MSN], [Gender], [Province], [City], [LoginDate], [CreateDate], [LogIP], [RegIP], [IsLock], [Description] ) 
				VALUES ( @UserID,@UserName,@CompanyName,@SiteUrl,@UserGroupID,@QQ,@MSN,@Gender,@Province,@City,@LoginDate,@CreateDate,@LogIP,@RegIP,@IsLock,@Description )";
			// OleDb binds parameters by position rather than by name, so this array must list
			// values in exactly the order of the placeholders in the VALUES clause.
			var dbParameters = new DbParameter[ 16 ] 
			{
				DbHelper.MakeInParam( "@UserID", (DbType)OleDbType.Integer, user.UserID ),
	      DbHelper.MakeInParam( "@UserName", (DbType)OleDbType.VarWChar, user.UserName ),
	      DbHelper.MakeInParam( "@CompanyName", (DbType)OleDbType.VarWChar, user.CompanyName ),
	      DbHelper.MakeInParam( "@SiteUrl", (DbType)OleDbType.VarWChar, user.SiteUrl ),
	      DbHelper.MakeInParam( "@UserGroupID", (DbType)OleDbType.Integer, user.GroupID ),
	      DbHelper.MakeInParam( "@QQ", (DbType)OleDbType.VarWChar, user.QQ ),
	      DbHelper.MakeInParam( "@MSN", (DbType)OleDbType.VarWChar, user.Msn ),
	      DbHelper.MakeInParam( "@Gender", (DbType)OleDbType.Integer, (int)user.Gender ),
	      DbHelper.MakeInParam( "@Province", (DbType)OleDbType.VarWChar, user.Province ),
	      DbHelper.MakeInParam( "@City", (DbType)OleDbType.VarWChar, user.City ),
	      DbHelper.MakeInParam( "@LoginDate", (DbType)OleDbType.DBTimeStamp, ( user.LoginDate ).ToString( "yyyy/MM/dd" ) ),
	      DbHelper.MakeInParam( "@CreateDate", (DbType)OleDbType.DBTimeStamp, ( user.CreateDate ).ToString( "yyyy/MM/dd" ) ),
	      DbHelper.MakeInParam( "@LogIP", (DbType)OleDbType.VarWChar, user.LogIP ),
	      DbHelper.MakeInParam( "@RegIP", (DbType)OleDbType.VarWChar, user.RegIP ),
	      DbHelper.MakeInParam( "@IsLock", (DbType)OleDbType.Boolean, user.IsLock ),
	      DbHelper.MakeInParam( "@Description", (DbType)OleDbType.VarWChar, user.Description )
			};

			DbHelper.ExecuteNonQuery( CommandType.Text, sqlText, dbParameters );
			// The returned value is the id assigned by AddMembershipInfo, which the caller also
			// finds on user.UserID.
			return user.UserID;
		}

		public void UpdateUserInfo( UserInfo user )
		{
			string updateUser = "UPDATE Oblelor_Users SET UserName=@UserName, CompanyName=@CompanyName, SiteUrl=@SiteUrl, UserGroupID=@UserGroupID, QQ=@QQ, MSN=@MSN, Gender=@Gender, Province=@Province, City=@City, LoginDate=@LoginDate, CreateDate=@CreateDate, LogIP=@LogIP, RegIP=@RegIP, IsLock=@IsLock, Description=@Description WHERE UserID=@UserID";
			// @UserID comes last here, unlike in AddUser, because its placeholder is the last one
			// in the statement (the WHERE clause) and OleDb matches by position.
			var dbParameters = new DbParameter[ 16 ] 
			{
				DbHelper.MakeInParam( "@UserName", (DbType)OleDbType.VarWChar, user.UserName ),
				DbHelper.MakeInParam( "@CompanyName", (DbType)OleDbType.VarWChar, user.CompanyName ),
				DbHelper.MakeInParam( "@SiteUrl", (DbType)OleDbType.VarWChar, user.SiteUrl ),
				DbHelper.MakeInParam( "@UserGroupID", (DbType)OleDbType.Integer, user.GroupID ),
				DbHelper.MakeInParam( "@QQ", (DbType)OleDbType.VarWChar, user.QQ ),
				DbHelper.MakeInParam( "@MSN", (DbType)OleDbType.VarWChar, user.Msn ),
				DbHelper.MakeInParam( "@Gender", (DbType)OleDbType.Integer, (int)user.Gender ),
				DbHelper.MakeInParam( "@Province", (DbType)OleDbType.VarWChar, user.Province ),
				DbHelper.MakeInParam( "@City", (DbType)OleDbType.VarWChar, user.City ),
				DbHelper.MakeInParam( "@LoginDate", (DbType)OleDbType.DBTimeStamp, ( user.LoginDate ).ToString( "yyyy/MM/dd" ) ),
				DbHelper.MakeInParam( "@CreateDate", (DbType)OleDbType.DBTimeStamp, ( user.CreateDate ).ToString( "yyyy/MM/dd" ) ),
				DbHelper.MakeInParam( "@LogIP", (DbType)OleDbType.VarWChar, user.LogIP ),
				DbHelper.MakeInParam( "@RegIP", (DbType)OleDbType.VarWChar, user.RegIP ),
				DbHelper.MakeInParam( "@IsLock", (DbType)OleDbType.Boolean, user.IsLock ),
				DbHelper.MakeInParam( "@Description", (DbType)OleDbType.VarWChar, user.Description ),
				DbHelper.MakeInParam( "@UserID", (DbType)OleDbType.Integer, user.UserID )
			};

			DbHelper.ExecuteNonQuery( CommandType.Text, updateUser, dbParameters );
		}


		public int UpdateUserGroupID( int groupID, string ids )
		{
			// Splits on commas, trims each token and keeps only tokens that int.TryParse accepts.
			// For example " 3, x,5 ,," becomes "3,5", and a null input becomes empty.
			var safeIds = string.Join( ",", ( ids ?? string.Empty ).Split( ',' ).Select( id => id.Trim() ).Where( id => { int number; return int.TryParse( id, out number ); } ) );
			// If no token parses, the method returns 0 without touching the database, which also
			// avoids building an empty IN () list.
			if ( safeIds.Length == 0 )
			{
				return 0;
			}

			// The id list is put into the SQL text because a single parameter cannot supply a
			// variable-length IN list. Only the filtered tokens from above reach this string.
			var sqlText = string.Format( "UPDATE Oblelor_Users SET UserGroupID = @UserGroupID WHERE UserID IN ({0})", safeIds );

			var dbParameters = new DbParameter[ 1 ]{
				DbHelper.MakeInParam("@UserGroupID", DbType.Boolean, groupID )
			};

			// Returns whatever DbHelper.ExecuteNonQuery reports for the update, unchanged.
			return DbHelper.ExecuteNonQuery( CommandType.Text, sqlText, dbParameters );
		}
	}
}
