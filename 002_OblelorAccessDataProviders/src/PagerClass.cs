/*
 * Builds and runs a paged query. A first query, assembled from the main field, table names,
 * condition and order expression, is run in full to count its rows and collect each row's
 * first-column value. A second query is then built from the values that fall on the requested page
 * and executed. Both execute methods rebuild the SQL on every call, so Count and a clamped
 * CurrentPage change as a side effect.
 */
using System.Data;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Text;

namespace Oblelor.AccessDataProviders
{
	public class PagerClass
	{
		private string tableNames;
		private string mainField;
		private string fields;
		private string condition = string.Empty;
		private string orderExpression = string.Empty;
		private int count;
		private int pageSize = 10;
		private int currentPage = 1;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable ExecuteDataTable()
		{
			string sql = Sql_GetMain();
			return DbHelper.ExecuteDataset(CommandType.Text, sql).Tables[0];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbDataReader ExecuteReader()
		{
			string sql = Sql_GetMain();
			return (DbDataReader)DbHelper.ExecuteReader(CommandType.Text, sql);
		}

		/// <summary>
		/// Sets count from the first query's rows. With no rows it returns the fallback text built
		/// only from mainField and tableNames, and pageSize and CurrentPage are left as they were.
		/// </summary>
		private string Sql_GetMain()
		{
			string[] items = new string[7];
			items[0] = GetResourceText(237720, 1075242140);
			items[1] = mainField;
			items[2] = GetResourceText(237660, 1892692977);
			items[3] = tableNames;
			items[4] = GetResourceText(237600, 1678562654);
			items[5] = Condition;
			items[6] = orderExpression;
			string sql = string.Concat(items);

			DataTable table = DbHelper.ExecuteDataset(CommandType.Text, sql).Tables[0];
			count = table.Rows.Count;

			string[] emptyItems = new string[5];
			emptyItems[0] = GetResourceText(237540, 9304310);
			emptyItems[1] = mainField;
			emptyItems[2] = GetResourceText(237480, 378863628);
			emptyItems[3] = tableNames;
			emptyItems[4] = GetResourceText(237388, 1887977250);
			string sql_GetMain = string.Concat(emptyItems);

			if (count >= 1)
			{
				// Ceiling division: with count 25 and pageSize 10, 25 % 10 is 5, which is above 0,
				// so the result is 2 + 1 = 3 pages.
				int totalPages = count % pageSize > 0 ? count / pageSize + 1 : count / pageSize;
				if (CurrentPage > totalPages)
					CurrentPage = totalPages;

				// Page 3 of size 10 covers rows 20 up to but not including 30. The loop also stops
				// at count, so with 25 rows it reads rows 20 to 24.
				int pageStart = pageSize * CurrentPage - pageSize;
				int pageEnd = pageStart + pageSize;
				StringBuilder pageBuilder = new StringBuilder();
				for (int i = pageStart; i < count && i < pageEnd; i++)
					pageBuilder.AppendFormat(GetResourceText(237352, 1383041906), table.Rows[i][0]);

				if (pageBuilder.Length > 1)
					pageBuilder.Remove(pageBuilder.Length - 1, 1);

				sql_GetMain = string.Format(GetResourceText(236940, 1503804418), Fields, tableNames, mainField, pageBuilder.ToString(), Condition, orderExpression);
			}

			table.Dispose();
			return sql_GetMain;
		}

		/// <summary>
		/// Each call decodes the stored data for id with key and interns the result.
		/// </summary>
		private static string GetResourceText(int id, int key)
		{
			return string.Intern((string)Codec.StringDecoder.DecodeString(ResourceStrings2.ResourceStrings.GetData(id), key));
		}

		public string TableNames
		{
			get { return tableNames; }
			set { tableNames = value; }
		}

		public string MainField
		{
			get { return mainField; }
			set { mainField = value; }
		}

		public string Fields
		{
			get { return fields; }
			set { fields = value; }
		}

		public string Condition
		{
			get
			{
				// An empty condition falls back to a decoded default text. Null is not equal to
				// empty, so a null condition is returned as it is.
				if (condition != string.Empty)
					return condition;

				return GetResourceText(237780, 1151283932);
			}
			set { condition = value; }
		}

		public string OrderExpression
		{
			get { return orderExpression; }
			set { orderExpression = value; }
		}

		public int Count
		{
			get { return count; }
			set { count = value; }
		}

		public int PageSize
		{
			get { return pageSize; }
			set
			{
				// Zero is ignored so the page-count division never divides by zero. Negative
				// values are still accepted.
				if (value != 0)
					pageSize = value;
			}
		}

		public int CurrentPage
		{
			get { return currentPage; }
			set
			{
				// Values of zero or less are ignored, which keeps CurrentPage at 1 or more.
				// Sql_GetMain also lowers it to the last page.
				if (value > 0)
					currentPage = value;
			}
		}
	}
}
