using System;
using System.Text;
using System.Data.Common;
using System.Data;
using System.Runtime.CompilerServices;
using System.Web;
using Oblelor.Common.Tools;

namespace Oblelor.AccessDataProviders
{
    /// <summary>
    /// Database access handler.
    /// </summary>
    public partial class DbHelper
    {
        #region ExcuteNonQuery

        /// <summary>
        /// Execute an SQL command that does not return a result set.
        /// </summary>
        /// <param name="transaction">The transaction to use when performing the command.</param>
        /// <param name="commandType">The type of command to execute, CommandType.
        /// When commandType is CommandType.Text, commandText is an SQL statement to execute.
        /// And when commandType is CommandType.StoreProcedure, commandText is a store procedure name.
        /// </param>
        /// <param name="commandText">The text of the commadType to execute.</param>
        /// <param name="commandParameters">DbParameter array used when executing command, and its element
        /// is DbParameter instance.</param>
        /// <returns>The returned value is the number of rows that are affected by the execution.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ExecuteNonQuery(DbTransaction transaction, CommandType commandType, string commandText, params DbParameter[] commandParameters)
        {
            var provider = "Oblelor.SqlClient";

            DbCommand cmd;
            bool mustCloseReader = false;

            if (transaction == null)
                throw new ArgumentNullException("transaction");
            // A committed or rolled-back transaction no longer reports a connection, so it is
            // rejected before any command is built.
            if (transaction.Connection == null)
                throw new ArgumentException(
                    RM.GetString(OblelorCommon.Constants.TransactionNotCompleted, provider),
                    RM.GetString(OblelorCommon.Constants.TransactionNotCompleted, provider));

            cmd = Factory.CreateCommand();
            int val;

            // The command always runs on the transaction's own connection, enlisted in that
            // transaction.
            PrepareCommand(cmd, transaction.Connection, transaction, commandType, commandText, commandParameters, out mustCloseReader);
            val = cmd.ExecuteNonQuery();
            // Detaching the parameters lets the same DbParameter instances be added to another
            // command afterwards; ADO.NET parameters can belong to only one collection at a time.
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        /// Execute an SQL command that does not return a result set.
        /// </summary>
        /// <param name="id">Receives the last generated identity value.</param>
        /// <param name="transaction">The transaction to use when performing the command.</param>
        /// <param name="commandType">The type of command to execute, CommandType.
        /// When commandType is CommandType.Text, commandText is an SQL statement to execute.
        /// And when commandType is CommandType.StoreProcedure, commandText is a store procedure name.
        /// </param>
        /// <param name="commandText">The text of the commadType to execute.</param>
        /// <param name="commandParameters">DbParameter array used when executing command, and its element
        /// is DbParameter instance.</param>
        /// <returns>The returned value is the number of rows that are affected by the execution.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ExecuteNonQuery(out int id, DbTransaction transaction, CommandType commandType, string commandText, params DbParameter[] commandParameters)
        {
            var provider = "Oblelor.SqlClient";
            if (transaction == null)
                throw new ArgumentNullException("transaction");
            if (transaction.Connection == null)
                throw new ArgumentException(RM.GetString(
                    OblelorCommon.Constants.TransactionNotCompleted, provider),
                    RM.GetString(OblelorCommon.Constants.TransactionNotCompleted, provider));

            DbCommand cmd = Factory.CreateCommand();
            int val;
            bool mustCloseReader = false;

            PrepareCommand(cmd, transaction.Connection, transaction, commandType, commandText, commandParameters, out mustCloseReader);
            val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            // The first command may have been a stored procedure, so the type is reset before the
            // text query is assigned.
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = GetProvider().GetLastIdSql();
            // The identity query reuses the same command, connection and transaction, so it reads
            // the value generated by the statement just run. If the scalar is null, ToString
            // throws; if it does not parse as an int, int.Parse throws, after the first command
            // has already run.
            id = int.Parse(cmd.ExecuteScalar().ToString());
            return val;
        }

        /// <summary>
        /// Execute store procedure that does not return a result set.
        /// </summary>
        /// <param name="transaction">The transaction to use when performing the command.</param>
        /// <param name="spName">The store procedure name.</param>
        /// <param name="parameterValues">Values assigned to the parameters of the store procedure.
        /// </param>
        /// <returns>The returned value is the number of rows that are affected by the execution.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ExecuteNonQuery(DbTransaction transaction, string spName, params object[] parameterValues)
        {
            int val;
            // Null and empty value lists both take the no-parameter path, so the procedure is
            // called with no parameters.
            bool hasParameters = (parameterValues != null && parameterValues.Length > 0);
            var provider = "Oblelor.SqlClient";

            if (transaction == null)
                throw new ArgumentNullException("transaction");
            if (transaction.Connection == null)
                throw new ArgumentException(RM.GetString(
                    OblelorCommon.Constants.TransactionNotCompleted, provider),
                    RM.GetString(OblelorCommon.Constants.TransactionNotCompleted, provider));
            if (spName == null || spName.Length == 0)
                throw new ArgumentNullException("spName");

            if (hasParameters)
            {
                // Parameters are discovered from the procedure over the transaction's connection,
                // and values are assigned to them in order.
                DbParameter[] commandParameters = GetSpParameterSet(transaction.Connection, spName);
                DbHelper.AssignParameterValues(commandParameters, parameterValues);
                val = DbHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, spName, commandParameters);
            }
            else
                val = DbHelper.ExecuteNonQuery(transaction, CommandType.StoredProcedure, spName);

            return val;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ExecuteCommandWithSplitter(string commandText, string splitter)
        {
            int start, end, length;
            start = 0;
            while (true)
            {
                // This is a plain substring search, not line-aware. With splitter "GO", "A GO B GO
                // " runs "A " and then " B ". The trailing " " is skipped because it is only
                // whitespace.
                end = commandText.IndexOf(splitter, start);
                if (end != -1)
                {
                    length = end - start;
                    string command = commandText.Substring(start, length);

                    if (command.Trim().Length > 0)
                        DbHelper.ExecuteNonQuery(CommandType.Text, command);
                    start = end + splitter.Length;
                }
                else
                {
                    // This handles the text after the last splitter, or the whole text if no
                    // splitter occurs.
                    if (commandText.Length > start)
                    {
                        length = commandText.Length - start;
                        string command = commandText.Substring(start, length);

                        if (command.Trim().Length > 0)
                            DbHelper.ExecuteNonQuery(CommandType.Text, command);
                    }
                    break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ExecuteCommandWithSplitter(string commandText)
        {
            // The default splitter is the resource string for Sql_GO.
            ExecuteCommandWithSplitter(commandText, RM.GetString(OblelorCommon.Constants.Sql_GO));
        }


        #endregion

        #region ExecuteDataset

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataSet ExecuteDataset(string commandText)
        {
            // Null is passed as the parameter array, meaning the command runs without parameters.
            DataSet ds = ExecuteDataset(CommandType.Text, commandText, null);
            return ds;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataSet ExecuteDataset(CommandType commandType, string commandText)
        {
            DataSet ds = ExecuteDataset(commandType, commandText, null);
            return ds;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataSet ExecuteDataset(CommandType commandType, string commandText, params DbParameter[] commandParameters)
        {
            DbConnection connection = null;
            DataSet ds = null;

            // An empty or null connection string fails before any connection is created.
            if (!String.IsNullOrEmpty(ConnectionString))
            {
                connection = Factory.CreateConnection();
                try
                {
                    connection.ConnectionString = ConnectionString;
                    connection.Open();
                    ds = DbHelper.ExecuteDataset(connection, commandType, commandText, commandParameters);
                }
                finally
                {
                    // The connection is disposed even when filling throws. The returned DataSet
                    // holds its data without the connection.
                    if (connection != null)
                        connection.Dispose();
                }
            }
            else
                throw new ArgumentNullException(RM.GetString(OblelorCommon.Constants.ConnectionStringNotInitialized, "Oblelor.SqlClient"));

            return ds;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataSet ExecuteDataset(DbConnection connection, CommandType commandType, string commandText)
        {
            DataSet ds = DbHelper.ExecuteDataset(connection, commandType, commandText, null);
            return ds;
        }

        
        #endregion
    }
}
