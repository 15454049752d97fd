/*
 * Lazily resolves the connection string, the AccessProvider and its DbProviderFactory, then builds
 * commands through PrepareCommand and runs them as non-queries, readers, scalars or DataSets.
 * Overloads without a connection open a fresh one per call and close it, except ExecuteReader,
 * which hands the open connection to the returned reader so that disposing the reader closes it.
 * Overloads given a connection close it only when PrepareCommand had to open it. All state is
 * static and shared by every caller, and executionCount counts executed commands. Stored-procedure
 * parameters can be derived through the factory's command builder.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Reflection;

namespace Oblelor.AccessDataProviders
{
    public partial class DbHelper
    {
        /// <summary>
        /// Filled on first access; while GetDbConnectString returns null it is fetched again on
        /// every access.
        /// </summary>
        private static string m_connectionstring;
        private static DbProviderFactory providerFactory;
        private static AccessProvider cachedProvider;
        /// <summary>
        /// Incremented after each reader, scalar and DataSet execution in this class.
        /// </summary>
        private static int executionCount;
        private static Hashtable cache;
        private static object syncRoot;

        /// <summary>
        /// 数据库连接字符串（SiteData.config）
        /// </summary>
        public static string ConnectionString
        {
            get
            {
                if (m_connectionstring == null)
                    m_connectionstring = (string)GetDbConnectString();
                return m_connectionstring;
            }
        }

        /// <summary>
        /// 数据库提供者
        /// </summary>
        public static AccessProvider Provider
        {
            get
            {
                // Double-checked: the outer test skips the lock once the provider exists, and the
                // inner test stops two threads that both saw null from creating two providers.
                if (cachedProvider == null)
                {
                    EnterLock(syncRoot);
                    try
                    {
                        if (cachedProvider == null)
                            cachedProvider = new AccessProvider();
                    }
                    finally
                    {
                        ExitLock(syncRoot);
                    }
                }
                return cachedProvider;
            }
        }

        /// <summary>
        /// 数据库提供者的工厂
        /// </summary>
        public static DbProviderFactory Factory
        {
            get
            {
                // Built from Provider on first use and reused for every later command, connection
                // and parameter.
                if (providerFactory == null)
                    providerFactory = (DbProviderFactory)GetProviderInstance(Provider);
                return providerFactory;
            }
        }

        private static DbConnection OpenConnection()
        {
            // Fails before any connection object is created when no connection string is
            // available.
            if (string.IsNullOrEmpty(ConnectionString)) throw new ArgumentNullException("ConnectionString");
            DbConnection connection = Factory.CreateConnection();
            connection.ConnectionString = ConnectionString;
            // Returned open; the caller owns it and must close it or pass it to something that
            // will.
            connection.Open();
            return connection;
        }

        private static void PrepareCommand(DbCommand command, DbConnection connection, DbTransaction transaction, CommandType commandType, string commandText, DbParameter[] commandParameters, out bool mustCloseConnection)
        {
            if (command == null) throw new ArgumentNullException("command");
            if (string.IsNullOrEmpty(commandText)) throw new ArgumentNullException("commandText");
            // Records whether this call opened the connection so only that case closes it later,
            // e.g. a closed connection passed to ExecuteScalar is opened here and closed again
            // after the query.
            mustCloseConnection = connection.State != ConnectionState.Open;
            if (mustCloseConnection)
                connection.Open();
            command.Connection = connection;
            command.CommandText = commandText;
            command.CommandType = commandType;
            if (transaction != null)
                command.Transaction = transaction;
            if (commandParameters != null)
            {
                foreach (DbParameter p in commandParameters)
                {
                    // Null entries in the array are skipped; input parameters with a null Value
                    // get DBNull.Value, since ADO.NET treats a null Value as no value supplied.
                    if (p == null) continue;
                    if ((p.Direction == ParameterDirection.InputOutput || p.Direction == ParameterDirection.Input) && p.Value == null)
                        p.Value = DBNull.Value;
                    command.Parameters.Add(p);
                }
            }
        }

        public static int ExecuteNonQuery(CommandType commandType, string commandText, params DbParameter[] commandParameters)
        {
            DbConnection connection = OpenConnection();
            try
            {
                return ExecuteNonQuery(connection, commandType, commandText, commandParameters);
            }
            finally
            {
                // The connection closes even when the command throws.
                connection.Close();
            }
        }

        public static DbDataReader ExecuteReader(CommandType commandType, string commandText)
        {
            return ExecuteReader(commandType, commandText, null);
        }

        /// <summary>
        /// 执行查询；关闭返回的 DataReader 时关闭连接
        /// </summary>
        public static DbDataReader ExecuteReader(CommandType commandType, string commandText, params DbParameter[] commandParameters)
        {
            DbConnection connection = OpenConnection();
            try
            {
                // On success the connection stays open here because the returned reader owns it
                // and closes it on dispose.
                return ExecuteReader(connection, null, commandType, commandText, commandParameters, true);
            }
            catch
            {
                // If building or running the command throws, no reader exists to own the
                // connection, so it is closed here before rethrowing.
                connection.Close();
                throw;
            }
        }

        public static DbDataReader ExecuteReader(DbConnection connection, CommandType commandType, string commandText)
        {
            return ExecuteReader(connection, commandType, commandText, null);
        }

        public static DbDataReader ExecuteReader(DbConnection connection, CommandType commandType, string commandText, params DbParameter[] commandParameters)
        {
            if (connection == null) throw new ArgumentNullException("connection");
            return ExecuteReader(connection, null, commandType, commandText, commandParameters, false);
        }

        public static DbDataReader ExecuteReader(DbTransaction transaction, CommandType commandType, string commandText)
        {
            return ExecuteReader(transaction, commandType, commandText, null);
        }

        public static DbDataReader ExecuteReader(DbTransaction transaction, CommandType commandType, string commandText, params DbParameter[] commandParameters)
        {
            if (transaction == null) throw new ArgumentNullException("transaction");
            return ExecuteReader(transaction.Connection, transaction, commandType, commandText, commandParameters, false);
        }

        private static DbDataReader ExecuteReader(DbConnection connection, DbTransaction transaction, CommandType commandType, string commandText, DbParameter[] commandParameters, bool ownsConnection)
        {
            DbCommand cmd = Factory.CreateCommand();
            bool mustCloseConnection;
            PrepareCommand(cmd, connection, transaction, commandType, commandText, commandParameters, out mustCloseConnection);
            // CloseConnection is used when the caller handed over the connection or this call
            // opened it; otherwise the caller's open connection stays open after the reader
            // closes.
            DbDataReader reader = cmd.ExecuteReader(ownsConnection || mustCloseConnection ? CommandBehavior.CloseConnection : CommandBehavior.Default);
            executionCount++;
            // Clearing detaches the parameters from this command so the same DbParameter objects
            // can be added to another command, as a parameter can belong to only one collection at
            // a time.
            cmd.Parameters.Clear();
            return reader;
        }

        public static object ExecuteScalar(CommandType commandType, string commandText)
        {
            return ExecuteScalar(commandType, commandText, null);
        }

        public static object ExecuteScalar(CommandType commandType, string commandText, params DbParameter[] commandParameters)
        {
            DbConnection connection = OpenConnection();
            try
            {
                return ExecuteScalar(connection, commandType, commandText, commandParameters);
            }
            finally
            {
                connection.Close();
            }
        }

        public static object ExecuteScalar(DbConnection connection, CommandType commandType, string commandText)
        {
            return ExecuteScalar(connection, commandType, commandText, null);
        }

        public static object ExecuteScalar(DbConnection connection, CommandType commandType, string commandText, params DbParameter[] commandParameters)
        {
            if (connection == null) throw new ArgumentNullException("connection");
            DbCommand cmd = Factory.CreateCommand();
            bool mustCloseConnection;
            PrepareCommand(cmd, connection, null, commandType, commandText, commandParameters, out mustCloseConnection);
            object value = cmd.ExecuteScalar();
            executionCount++;
            cmd.Parameters.Clear();
            // Only a connection opened by PrepareCommand is closed; one the caller passed in open
            // stays open.
            if (mustCloseConnection) connection.Close();
            return value;
        }

        public static DataSet ExecuteDataset(DbConnection connection, CommandType commandType, string commandText, params DbParameter[] commandParameters)
        {
            if (connection == null) throw new ArgumentNullException("connection");
            DbCommand cmd = Factory.CreateCommand();
            bool mustCloseConnection;
            PrepareCommand(cmd, connection, null, commandType, commandText, commandParameters, out mustCloseConnection);
            // Fill runs on the connection PrepareCommand already opened and leaves it open, so
            // closing it depends on mustCloseConnection below.
            DbDataAdapter da = Factory.CreateDataAdapter();
            da.SelectCommand = cmd;
            DataSet ds = new DataSet();
            da.Fill(ds);
            executionCount++;
            cmd.Parameters.Clear();
            if (mustCloseConnection) connection.Close();
            return ds;
        }

        /// <summary>
        /// 参数对象（按名称或数据库类型创建）
        /// </summary>
        public static DbParameter CreateDbParameter(string paramName, DbType dbType, object value)
        {
            DbParameter param = Factory.CreateParameter();
            param.ParameterName = paramName;
            param.DbType = dbType;
            // A null value becomes DBNull.Value so the parameter is sent as database NULL.
            param.Value = value ?? DBNull.Value;
            return param;
        }

        public static DbParameter[] GetSpParameterSet(string spName)
        {
            DbConnection connection = OpenConnection();
            try
            {
                return GetSpParameterSet(connection, spName);
            }
            finally
            {
                connection.Close();
            }
        }

        public static DbParameter[] GetSpParameterSet(DbConnection connection, string spName)
        {
            return GetCachedParameters(connection, spName, false);
        }

        /// <summary>
        /// 由数据库取得存储过程的参数
        /// </summary>
        private static DbParameter[] DiscoverParameters(object connection, object spName, bool includeReturnValueParameter)
        {
            DbCommand cmd = Factory.CreateCommand();
            cmd.Connection = (DbConnection)connection;
            cmd.CommandText = (string)spName;
            cmd.CommandType = CommandType.StoredProcedure;
            // DeriveParameters is a static method on concrete command builders, not on
            // DbCommandBuilder, so it is found by reflection on the factory's builder type; errors
            // inside it arrive wrapped in TargetInvocationException.
            MethodInfo derive = Factory.CreateCommandBuilder().GetType().GetMethod("DeriveParameters", BindingFlags.Public | BindingFlags.Static);
            if (derive == null) throw new NotSupportedException("DeriveParameters");
            derive.Invoke(null, new object[] { cmd });
            // When present, the return-value parameter comes first and is dropped unless the
            // caller asked for it.
            if (!includeReturnValueParameter && cmd.Parameters.Count > 0 && cmd.Parameters[0].Direction == ParameterDirection.ReturnValue)
                cmd.Parameters.RemoveAt(0);
            DbParameter[] discovered = new DbParameter[cmd.Parameters.Count];
            cmd.Parameters.CopyTo(discovered, 0);
            // Values are reset to DBNull.Value so the array carries parameter names and types with
            // no values.
            foreach (DbParameter p in discovered) p.Value = DBNull.Value;
            return discovered;
        }

        private static void AssignParameterValues(DbParameter[] commandParameters, object[] parameterValues)
        {
            if (commandParameters == null || parameterValues == null) return;
            // Values are matched to parameters by position, so the counts must be equal, e.g. two
            // parameters need exactly two values; a null value becomes DBNull.Value.
            if (commandParameters.Length != parameterValues.Length) throw new ArgumentException("Parameter count does not match Parameter Value count.");
            for (int i = 0; i < commandParameters.Length; i++)
                commandParameters[i].Value = parameterValues[i] ?? DBNull.Value;
        }

        private static void AssignParameterValues(DbParameter[] commandParameters, DataRow dataRow)
        {
            if (commandParameters == null || dataRow == null) return;
            foreach (DbParameter p in commandParameters)
            {
                // Parameter names match columns after leading @ or ? is stripped, e.g. @UserName
                // reads column UserName; parameters with no matching column keep their current
                // value.
                string column = p.ParameterName.TrimStart('@', '?');
                if (dataRow.Table.Columns.Contains(column))
                    p.Value = dataRow[column];
            }
        }
    }
}
