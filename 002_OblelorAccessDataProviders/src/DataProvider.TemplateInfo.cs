/*
 * Reads template records and keeps the dt_NewsClass tree up to date through DbHelper, passing
 * values as OleDb parameters. SetDataReader.SetTemplateInfo maps template rows to TemplateInfo.
 * Adding a news class first raises its parent's SubCount through UpdateNewsClassInfo. It then
 * places the new class after its siblings by OrderID and inserts it. The static accessors read
 * NewsClassInfo fields from an object-typed argument.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Runtime.CompilerServices;
using System.Web;
using Oblelor.Common;


namespace Oblelor.AccessDataProviders
{
	public partial class DataProvider
	{
		#region System

		/// <summary>
		/// 根据模板类型获取模板记录
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TemplateInfo GetTemplateInfoByType(Oblelor.Common.TemplateType tType)
		{
			// Stays null when no template has the given type, so callers must check for null.
			TemplateInfo info = null;
			string sql = "SELECT * FROM Template WHERE Type=@Type";
			DbParameter[] parms = {
										 (DbParameter)MakeInParam("@Type", (DbType)OleDbType.Integer, (int)tType)
									 };

			using (IDataReader reader = DbHelper.ExecuteReader(CommandType.Text, sql, parms))
			{

				// Only the first matching row is mapped, and any further rows with the same type
				// are ignored.
				if (reader.Read())
				{
					info = SetDataReader.SetTemplateInfo(reader);
				}

			}


			return info;
		}
		/// <summary>
		/// 获取所有模板
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public List<TemplateInfo> GetTemplateInfos()
		{
			// An empty Template table yields an empty list, not null.
			List<TemplateInfo> modelList = new List<TemplateInfo>();
			string sql = "SELECT * FROM Template";
			using (IDataReader reader = DbHelper.ExecuteReader(CommandType.Text, sql))
			{
				while (reader.Read())
				{
					modelList.Add(SetDataReader.SetTemplateInfo(reader));
				}
			}
			return modelList;
		}

		/// <summary>
		/// 添加新闻模块分类
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int AddNewsClassInfo(NewsClassInfo info)
		{
			// A ParentID of 0 marks a top-level class, which has no parent to update.
			if (GetNewsClassParentId(info) != 0)
			{
				NewsClassInfo parentInfo = GetNewsClassInfoByID(GetNewsClassParentId(info));
				// The parent's count is increased by one and written before the insert below runs.
				parentInfo.SubCount = GetNewsClassSubCount(parentInfo) + 1;
				UpdateNewsClassInfo(parentInfo);
			}

			// Example: siblings with OrderIDs 1, 2 and 4 give MAX 4, so the new class gets 5. With
			// no siblings, MAX yields DBNull and the default of 1 stays.
			int orderId = 1;
			object maxOrder = ExecuteScalarCommand(CommandType.Text, "SELECT MAX(OrderID) FROM dt_NewsClass WHERE ParentID=" + GetNewsClassParentId(info));
			if (maxOrder != null && maxOrder != DBNull.Value)
			{
				orderId = IsNumericValue(maxOrder) ? ToInt32Value(maxOrder) + 1 : 1;
			}

			int newClassId = 0;

			string sql = "INSERT INTO dt_NewsClass(ParentID,OrderID,SubCount,ClassName) "
			             + " VALUES(@ParentID,@OrderID,@SubCount,@Name)";
			DbParameter[] parms = {
										 (DbParameter)MakeInParam("@ParentID", (DbType)OleDbType.Integer, GetNewsClassParentId(info)),
										 (DbParameter)MakeInParam("@OrderID", (DbType)OleDbType.Integer, orderId),
										 (DbParameter)MakeInParam("@SubCount", (DbType)OleDbType.Integer, GetNewsClassSubCount(info)),
										 (DbParameter)MakeInParam("@Name", (DbType)OleDbType.VarWChar, GetNewsClassName(info))
									 };
			// The returned id is the value DbHelper.ExecuteNonQuery hands back through its out
			// argument.
			DbHelper.ExecuteNonQuery(out newClassId, CommandType.Text, sql, parms);
			return newClassId;
		}

		/// <summary>
		/// 更新新闻模块分类
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void UpdateNewsClassInfo(NewsClassInfo info)
		{
			// Every column is overwritten from info, so callers must pass a fully populated
			// record, as AddNewsClassInfo does after loading the parent.
			string sql = "update dt_NewsClass set ParentID=@ParentID,OrderID=@OrderID,";
			sql += "SubCount=@SubCount,ClassName=@Name where ClassID=@ID";

			DbParameter[] parms = {
										 (DbParameter)MakeInParam("@ParentID", (DbType)OleDbType.Integer, GetNewsClassParentId(info)),
										 (DbParameter)MakeInParam("@OrderID", (DbType)OleDbType.Integer, info.OrderID),
										 (DbParameter)MakeInParam("@SubCount", (DbType)OleDbType.Integer, GetNewsClassSubCount(info)),
										 (DbParameter)MakeInParam("@Name", (DbType)OleDbType.VarWChar, GetNewsClassName(info)),
										 (DbParameter)MakeInParam("@ID", (DbType)OleDbType.Integer, info.ClassID)
									 };
			DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
		}

		/// <summary>
		/// Each accessor casts its argument to NewsClassInfo, so any other type throws
		/// InvalidCastException and null throws NullReferenceException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] internal static int GetNewsClassParentId(object info) { return ((NewsClassInfo)info).ParentID; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static int GetNewsClassSubCount(object info) { return ((NewsClassInfo)info).SubCount; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static string GetNewsClassName(object info) { return ((NewsClassInfo)info).ClassName; }

		#endregion
	}
}
