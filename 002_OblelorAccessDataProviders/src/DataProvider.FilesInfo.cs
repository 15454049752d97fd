/*
 * Stores, updates, reads and deletes records of uploaded files in the Oblelor_Files table through
 * DbHelper with parameterized SQL. Deleting also removes the stored file from disk.
 * DelFilesInfoByID first reads the row through GetFilesInfoByID to learn the file's name on disk,
 * and DelFilesInfoByIds repeats that for each comma-separated id.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using Oblelor.Common;
using Oblelor.Common.Config;
using System.Runtime.CompilerServices;
using System.Data.Common;

namespace Oblelor.AccessDataProviders
{
	public partial class DataProvider
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddFilesInfo(FilesInfo info)
		{
			// The add time is sent as text at whole-second precision, so any milliseconds are
			// dropped.
			string strSql = "insert into Oblelor_Files(FileName,FileRealName,FileExt,FileSize,FileDownCount,FileAddTime)"
							+"values(@FileName,@FileRealName,@FileExt,@FileSize,@FileDownCount,@FileAddTime)";
			// OleDb binds parameters by position, not by name, so this array must follow the order
			// of the placeholders in the values list.
			DbParameter[] parameters = {
									   DbHelper.MakeInParam("@FileName",		(DbType)OleDbType.VarWChar,		info.FileName),
									   DbHelper.MakeInParam("@FileRealName",	(DbType)OleDbType.VarWChar,		info.RealName),
									   DbHelper.MakeInParam("@FileExt",			(DbType)OleDbType.VarWChar,		info.FileExt),
									   DbHelper.MakeInParam("@FileSize",		(DbType)OleDbType.Integer,		info.FileSize),
									   DbHelper.MakeInParam("@FileDownCount",	(DbType)OleDbType.Integer,		info.DownCount),
									   DbHelper.MakeInParam("@FileAddTime",		(DbType)OleDbType.DBTimeStamp,	info.AddTime.ToString("yyyy-MM-dd HH:mm:ss"))
			};
			DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parameters);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateFilesInfo(FilesInfo info)
		{
			string strSql = "update Oblelor_Files set FileName=@FileName,FileRealName=@FileRealName,FileExt=@FileExt,"
							+"FileSize=@FileSize,FileDownCount=@FileDownCount,"
							+"FileAddTime=@FileAddTime where ID=@ID";
			// @ID comes last because it is the last placeholder in the statement, and moving it
			// would shift every positional binding.
			DbParameter[] parameters = {
									   DbHelper.MakeInParam("@FileName",		(DbType)OleDbType.VarWChar,		info.FileName),
									   DbHelper.MakeInParam("@FileRealName",	(DbType)OleDbType.VarWChar,		info.RealName),
									   DbHelper.MakeInParam("@FileExt",			(DbType)OleDbType.VarWChar,		info.FileExt),
									   DbHelper.MakeInParam("@FileSize",		(DbType)OleDbType.Integer,		info.FileSize),
									   DbHelper.MakeInParam("@FileDownCount",	(DbType)OleDbType.Integer,		info.DownCount),
									   DbHelper.MakeInParam("@FileAddTime",		(DbType)OleDbType.DBTimeStamp,	info.AddTime.ToString("yyyy-MM-dd HH:mm:ss")),
									   DbHelper.MakeInParam("@ID",				(DbType)OleDbType.Integer,		info.FileID)
			};
			DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parameters);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DelFilesInfoByID(int id)
		{
			SiteBaseConfigInfo config = SiteBaseConfigs.GetBaseConfig();
			// The row must be read before it is deleted, since RealName, the name on disk, is only
			// available from it.
			FilesInfo info = GetFilesInfoByID(id);
			if (info != null)
			{
				string sitePath = SiteHelper.MapPath(config.FilePath);
				string filePath = string.Format("{0}\\{1}", sitePath, info.RealName);
				if (File.Exists(filePath))
				{
					File.Delete(filePath);
				}
			}
			// The delete runs even when no record was found, in which case it affects no rows.
			string delSql = "DELETE FROM Oblelor_Files WHERE ID=@ID";
			DbParameter[] parameters = { DbHelper.MakeInParam("@ID", (DbType)OleDbType.Integer, id) };
			DbHelper.ExecuteNonQuery(CommandType.Text, delSql, parameters);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DelFilesInfoByIds(string ids)
		{
			// "3,7" leads to DelFilesInfoByID(3) and then DelFilesInfoByID(7), and each call
			// reloads the config and rereads its row.
			string[] strIds = ids.Split(new char[] { ',' });
			string strId = "";
			for (int i = 0; i < strIds.Length; i++)
			{
				strId = strIds[i];
				DelFilesInfoByID(ParseInt(strId));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FilesInfo GetFilesInfoByID(int fileID)
		{ 
			string strSql = "select * from Oblelor_Files where ( ID=@ID )";
			DbParameter[] parameters = { DbHelper.MakeInParam("@ID", (DbType)OleDbType.Integer, fileID) };
			FilesInfo info = null;
			using(IDataReader idr = DbHelper.ExecuteReader(CommandType.Text, strSql, parameters))
			{
				if (idr.Read())
				{
					info=SetDataReader.SetFilesInfo(idr);
				} 
			}
			// Null when no row matches. Only the first row is read, and the using block disposes
			// the reader.
			return info;
		}
	}
}
