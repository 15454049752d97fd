/*
 * Builds file, download-class and download-item objects from the current row of an open data
 * reader, one named column per setter. Int and DateTime columns are cast directly, so a DBNull
 * there throws InvalidCastException, while text columns read with as string become null. The
 * reader is not advanced, so the caller moves it from row to row.
 */
using System;
using System.Data;

namespace Oblelor.Common
{
	/// <summary>
	/// Readers for files (Oblelor_Files), download classes (DownClass) and download items (DownShowInfo).
	/// </summary>
	public partial class SetDataReader
	{
		public static FilesInfo SetFilesInfo(IDataReader dr)
		{
			FilesInfo info = new FilesInfo();
			SetFilesFileID(info, (int)dr["ID"]);
			SetFilesFileName(info, dr["FileName"] as string);
			SetFilesRealName(info, dr["FileRealName"] as string);
			SetFilesFileExt(info, dr["FileExt"] as string);
			SetFilesFileSize(info, (int)dr["FileSize"]);
			SetFilesDownCount(info, (int)dr["FileDownCount"]);
			SetFilesAddTime(info, (DateTime)dr["FileAddTime"]);
			return info;
		}

		public static DownClassInfo SetDownClassInfo(IDataReader dr)
		{
			DownClassInfo info = new DownClassInfo();
			SetDownClassID(info, (int)dr["ClassID"]);
			SetDownClassParentID(info, (int)dr["ParentID"]);
			SetDownClassOrderID(info, (int)dr["OrderID"]);
			SetDownClassSubCount(info, (int)dr["SubCount"]);
			SetDownClassName(info, dr["ClassName"] as string);
			SetDownClassFileCount(info, (int)dr["FileCount"]);
			return info;
		}

		public static DownShowInfo SetDownShowInfo(IDataReader dr)
		{
			DownShowInfo info = new DownShowInfo();
			SetDownShowID(info, (int)dr["ID"]);
			SetDownShowTitle(info, dr["Title"] as string);
			SetDownShowClassID(info, (int)dr["ClassID"]);
			SetDownShowOrderID(info, (int)dr["OrderID"]);
			SetDownShowPhoto(info, dr["Photo"] as string);
			SetDownShowRealName(info, dr["RealName"] as string);
			// The stored int is converted to RecommendType without checking that it names a
			// member.
			SetDownShowRecommendType(info, (RecommendType)(int)dr["RecommendType"]);
			// The download count comes from the column named Count.
			SetDownShowDownCount(info, (int)dr["Count"]);
			SetDownShowDescription(info, dr["Description"] as string);
			SetDownShowContent(info, dr["Content"] as string);
			SetDownShowUploadDate(info, (DateTime)dr["UploadDate"]);
			return info;
		}
	}
}
