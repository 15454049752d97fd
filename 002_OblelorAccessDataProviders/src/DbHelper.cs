using System;
using System.Data;
using System.Data.Common;
using System.Web;

namespace Oblelor.AccessDataProviders
{
	public partial class DbHelper
	{
		#region ParamsCache

		/// <summary>
		/// The argument must be an object[] (a DbParameter[] passes through array covariance) whose
		/// elements implement ICloneable. Otherwise "as" yields null and Clone throws. Callers get
		/// fresh copies, so setting values never changes the source array.
		/// </summary>
		private static DbParameter[] CloneParameters(object parameters)
		{	
			object[] originalParameters = (object[])parameters;
			DbParameter[] clonedParameters = new DbParameter[originalParameters.Length];
            for (int i = 0, j = originalParameters.Length; i < j; i++)
					clonedParameters[i] = (DbParameter)(originalParameters[i] as ICloneable).Clone();
            return clonedParameters;
		}
		#endregion ParamsCache
		// **********************************************************
		#region  		根据不同条件执行Command类的ExecuteNonQuery方法  

		///<summary>
		/// 执行指定数据库连接字符串的命令。
		/// </summary>
		/// <remarks>
		/// 使用示例：
		/// int result = ExecuteNonQuery(CommandType.StoredProcedure, "PublishOrders");
		/// </remarks>
		/// <param name="commandText">存储过程的名字或者 T-SQL 语句</param>
		/// <returns>返回命令影响的行数</returns>
		public static int ExecuteNonQuery(string commandText)
		{

			// A bare string is always run as CommandType.Text.
			int val = ExecuteNonQuery(CommandType.Text, commandText);
			return val;
		}


		/// <summary>
		/// 执行指定数据库连接字符串带主键返回值的命令。
		/// </summary>
		/// <remarks>
		/// 使用示例：
		/// int result = ExecuteNonQuery(CommandType.Text, 123445不带参数的语句);
		/// </remarks>
		/// <param name="commandText">T-SQL 语句</param>
		/// <returns>返回命令影响的行数</returns>
		public static int ExecuteNonQuery(out int id, string commandText)
		{
			int k = ExecuteNonQuery(out id,  CommandType.Text, commandText);
			return k;
		}


		/// <summary>
		/// 执行指定数据库连接字符串的命令。
		/// </summary>
		/// <remarks>
		/// 使用示例：
		/// int result = ExecuteNonQuery(connString, CommandType.StoredProcedure, "PublishOrders");
		/// </remarks>
		/// <param name="commandType">命令类型 (存储过程, T-SQL语句, 等等。)</param>
		/// <param name="commandText">存储过程的名字或者 T-SQL 语句</param>
		/// <returns>返回命令影响的行数</returns>
		public static int ExecuteNonQuery(CommandType commandType, string commandText)
		{
			// The null is passed as the whole parameter array, not as one null parameter.
			int k = ExecuteNonQuery(commandType, commandText, null);
			return k;
		}

		/// <summary>
		/// 执行返回带主健的命令。
		/// </summary>
		/// <remarks>
		/// 使用示例：
		/// int result = ExecuteNonQuery(connString, CommandType.StoredProcedure, "PublishOrders");
		/// </remarks>
		/// <param name="commandType">命令类型 (存储过程, T-SQL语句, 等等。)</param>
		/// <param name="commandText">存储过程的名字或者 T-SQL 语句</param>
		/// <returns>返回命令影响的行数</returns>
		public static int ExecuteNonQuery(out int id, CommandType commandType, string commandText)
		{
			int k = ExecuteNonQuery(out id,  commandType, commandText, null);
			return k;
		}

        /// <summary>
        /// 执行指定数据库连接对象的命令
        /// </summary>
        /// <param name="commandType">命令类型 (存储过程, T-SQL语句, 等等。)</param>
        /// <param name="commandText">存储过程的名字或者 T-SQL 语句</param>
        /// <param name="commandParameters">一个有效参数集，可以不指明，默认为空</param>
        /// <returns>返回命令影响的行数</returns>
		public static int ExecuteNonQuery(out int id,  CommandType commandType, string commandText, params DbParameter[] commandParameters)
		{
			// An empty or null connection string is rejected before any connection object is
			// created.
			if (string.IsNullOrEmpty(ConnectionString)) throw new ArgumentNullException("ConnectionString");


			DbConnection connection = (DbConnection)Factory.CreateConnection();

			// The connection is created and opened here, so the finally block closes it even when
			// the command throws. The out id is then left unassigned for the caller.
			try
			{
				connection.ConnectionString = ConnectionString;
				connection.Open();
				int k =  ExecuteNonQuery(out id,  connection, commandType, commandText, commandParameters);
				return k;
			}
			finally
			{
				if (connection != null) connection.Close();
			}
		}

		/// <summary>
		/// 执行指定数据库连接对象的命令
		/// </summary>
		/// <param name="connection">一个现有的数据库连接</param>
		/// <param name="commandType">命令类型 (存储过程, T-SQL语句, 等等。)</param>
		/// <param name="commandText">存储过程的名字或者 T-SQL 语句</param>
		/// <returns>返回命令影响的行数</returns>
		public static int ExecuteNonQuery(DbConnection connection, CommandType commandType, string commandText)
		{
			int k = ExecuteNonQuery(connection, commandType, commandText, null);
			return k;
		}

		/// <summary>
		/// 执行带主键返回值的命令
		/// </summary>
		/// <param name="connection">一个现有的数据库连接</param>
		/// <param name="commandType">命令类型 (存储过程, T-SQL语句, 等等。)</param>
		/// <param name="commandText">存储过程的名字或者 T-SQL 语句</param>
		/// <returns>返回命令影响的行数</returns>
		public static int ExecuteNonQuery(out int id, DbConnection connection, CommandType commandType, string commandText)
		{
			int k = ExecuteNonQuery(out id, connection, commandType, commandText, null);
			return k;
		}

        /// <summary>
        /// 执行指定数据库连接对象的命令
        /// </summary>
        /// <param name="connection">一个现有的数据库连接</param>
        /// <param name="commandType">命令类型 (存储过程, T-SQL语句, 等等。)</param>
        /// <param name="commandText">存储过程的名字或者 T-SQL 语句</param>
		public static int ExecuteNonQuery(DbConnection connection, CommandType commandType, string commandText, params DbParameter[] commandParameters)
		{
			if (connection == null) throw new ArgumentNullException("connection");

			DbCommand cmd = Factory.CreateCommand();

			bool mustCloseConnection = false;
			PrepareCommand(cmd, connection, null, commandType, commandText, commandParameters, out mustCloseConnection);

			int val = cmd.ExecuteNonQuery();
			// Detaches the parameter objects from this command so the caller can add them to
			// another command.
			cmd.Parameters.Clear();
            
			// The connection is closed only when PrepareCommand set mustCloseConnection.
			if (mustCloseConnection) connection.Close();
			return val;
		}
		///<summary>
		/// 执行带主健返回值的命令
		/// </summary>
		/// <param name="connection">一个现有的数据库连接</param>
		/// <param name="commandType">命令类型 (存储过程, T-SQL语句, 等等。)</param>
		/// <param name="commandText">存储过程的名字或者 T-SQL 语句</param>
		public static int ExecuteNonQuery(out int id, DbConnection connection, CommandType commandType, string commandText, params DbParameter[] commandParameters)
		{
			if (connection == null) throw new ArgumentNullException("connection");
			// Fails before anything executes when the provider has no last-id SQL, so an insert
			// never runs without a way to return its key.
			if (GetProvider().GetLastIdSql().Trim() == "") throw new ArgumentNullException("GetLastIdSql");

			DbCommand cmd = Factory.CreateCommand();

			bool mustCloseConnection = false;
			PrepareCommand(cmd, connection, null, commandType, commandText, commandParameters, out mustCloseConnection);

			int val = cmd.ExecuteNonQuery();
			// Parameters are cleared before reuse so the last-id SQL runs with none bound, and the
			// parameter objects are released from this command.
			cmd.Parameters.Clear();
			
			// The statement may have been a stored procedure, so the type is reset to Text before
			// the command is reused for the last-id SQL.
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = GetProvider().GetLastIdSql();
			
			// The last-id query runs on the same command and connection right after the statement,
			// so it reads the key that statement produced. A null scalar result makes ToString
			// throw, and a non-numeric result makes Convert.ToInt32 throw, in both cases before
			// the connection is closed.
			id = Convert.ToInt32(cmd.ExecuteScalar().ToString());
			executionCount++;
			
			if (mustCloseConnection) connection.Close();
			return val;
		}
		/// <summary>
		/// 用现有的数据库连接执行一个存储过程（不返回数据集）。
		/// </summary>
		/// <remarks>
		/// 举例:
		/// int result = ExecuteNonQuery(connString, CommandType.StoredProcedure, "PublishOrders");
		/// </remarks>
		/// <param name="connection">一个现有的数据库连接</param>
		/// <param name="spName">存储过程名称</param>
		/// <param name="parameterValues">分配给存储过程输入参数的对象数组</param>
		/// <returns>返回影响的行数</returns>
		public static int ExecuteNonQuery(DbConnection connection, string spName, params object[] parameterValues)
		{
			if (connection == null) throw new ArgumentNullException("connection");
			if (string.IsNullOrEmpty(spName)) throw new ArgumentNullException("spName");

			int returnValue;
			// With no values, the procedure runs with no parameters. Otherwise its parameter set
			// is looked up by spName and filled from parameterValues.
			if (parameterValues == null || parameterValues.Length <= 0)
			{
				returnValue = ExecuteNonQuery(connection, CommandType.StoredProcedure, spName);
			}
			else
			{
				DbParameter[] commandParameters = GetSpParameterSet(connection, spName);
				AssignParameterValues(commandParameters, parameterValues);
				returnValue = ExecuteNonQuery(connection, CommandType.StoredProcedure, spName, commandParameters);
			}
			return returnValue;                      
		}
		#endregion
		// **********************************************************
		#region 根据不同条件执行Command类的ExecuteNonQuery方法，用事务链接


		/// <summary>
		/// 以存储过程方式在事务中执行一个命令，返回受影响的行数，
		/// </summary>
		/// <remarks>
		/// 举例:
		/// int result = ExecuteNonQuery(connString, CommandType.StoredProcedure, "PublishOrders");
		/// </remarks>
		/// <param name="transaction">一个现有的数据库事务</param>
		/// <param name="commandType">命令类型 (存储过程, T-SQL语句, 等等。)</param>
		/// <param name="commandText">存储过程的名字或者 T-SQL 语句</param>
		/// <returns>返回影响的行数</returns>
		public static int ExecuteNonQuery(DbTransaction transaction, CommandType commandType, string commandText)
		{
			// Runs in the given transaction with no parameters.
			int val = ExecuteNonQuery(transaction, commandType, commandText, null);
			return val;
		}
		
		/// <summary>
		/// 以存储过程方式在事务中执行一个命令，返回受影响的行数和主健值
		/// </summary>
		/// <remarks>
		/// 举例:
		/// int result = ExecuteNonQuery(connString, CommandType.StoredProcedure, "PublishOrders");
		/// </remarks>
		/// <param name="transaction">一个现有的数据库事务</param>
		/// <param name="commandType">命令类型 (存储过程, T-SQL语句, 等等。)</param>
		/// <param name="commandText">存储过程的名字或者 T-SQL 语句</param>
		/// <returns>返回影响的行数</returns>
		public static int ExecuteNonQuery(out int id, DbTransaction transaction, CommandType commandType, string commandText)
		{
			int val = ExecuteNonQuery(out id, transaction, commandType, commandText, null);
			return val;
		}
		#endregion
	}
}
