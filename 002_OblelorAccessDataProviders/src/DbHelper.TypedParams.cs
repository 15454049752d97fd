/*
 * Runs stored procedures with parameter values taken from a DataRow, and returns either a data
 * reader or a single scalar. Each overload first checks its arguments. If the row has at least one
 * column, it fetches the procedure's parameter set with GetSpParameterSet, fills it from the row
 * with AssignParameterValues and runs the procedure with those parameters; otherwise it runs the
 * procedure with no parameters. The overloads differ in where the connection comes from: a
 * caller's connection, an open transaction's connection, or the class-level ConnectionString.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Web.Configuration;
using System.Runtime.CompilerServices;

namespace Oblelor.AccessDataProviders
{
    public partial class DbHelper
    {
        /// <summary>
        /// A null or empty spName throws ArgumentNullException before any database work. A null
        /// dataRow, or one with zero columns, is not an error; it just skips parameter discovery.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DbDataReader ExecuteReaderTypedParams(DbConnection connection, string spName, DataRow dataRow)
        {
            DbParameter[] commandParameters = null;
            if (connection == null) throw new ArgumentNullException("connection");
            {
                if ((spName != null) && (spName.Length > 0))
                {
                    if (dataRow != null && dataRow.Table.Columns.Count > 0)
                    {
                        commandParameters = GetSpParameterSet(connection, spName);
                        AssignParameterValues(commandParameters, dataRow);
                        return ExecuteReader(connection, CommandType.StoredProcedure, spName, commandParameters);
                    }
                }
                else
                    throw new ArgumentNullException("spName");
                // Reached only with a valid spName and a null or column-less row, so the procedure
                // runs without parameters.
                DbDataReader dr = ExecuteReader(connection, CommandType.StoredProcedure, spName);

                return dr;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DbDataReader ExecuteReaderTypedParams(DbTransaction transaction, string spName, DataRow dataRow)
        {
            DbParameter[] commandParameters = null;
            if (transaction == null) throw new ArgumentNullException("transaction");
            // A transaction whose Connection is null is rejected, because its connection is needed
            // both to discover parameters and to run the procedure.
            if (transaction != null && transaction.Connection == null) throw new ArgumentException("The transaction was rollbacked or commited, please provide an open transaction.", "transaction");

            if ((spName != null) && (spName.Length > 0))
            {
                if (dataRow != null && dataRow.Table.Columns.Count > 0)
                {
                    // Parameters are discovered on the transaction's connection, but the procedure
                    // runs through the transaction itself, so the call stays inside it.
                    commandParameters = GetSpParameterSet(transaction.Connection, spName);
                    AssignParameterValues(commandParameters, dataRow);
                    return ExecuteReader(transaction, CommandType.StoredProcedure, spName, commandParameters);
                }
            }
            else
                throw new ArgumentNullException("spName");

            DbDataReader dr = ExecuteReader(transaction, CommandType.StoredProcedure, spName);
            return dr;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object ExecuteScalarTypedParams(string spName, DataRow dataRow)
        {
            DbParameter[] commandParameters = null;
            // The check uses the shared ConnectionString rather than an argument, though the
            // exception still names connectionString.
            if ((ConnectionString == null) || (ConnectionString.Length == 0)) throw new ArgumentNullException("connectionString");
            if ((spName != null) && (spName.Length > 0))
            {
                if (dataRow != null && dataRow.Table.Columns.Count > 0)
                {
                    // This GetSpParameterSet overload takes only the procedure name, matching the
                    // shared-connection-string path of this method.
                    commandParameters = GetSpParameterSet(spName);
                    AssignParameterValues(commandParameters, dataRow);
                    return ExecuteScalar(CommandType.StoredProcedure, spName, commandParameters);
                }
            }
            else
                throw new ArgumentNullException("spName");
            object result = ExecuteScalar(CommandType.StoredProcedure, spName);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object ExecuteScalarTypedParams(DbConnection connection, string spName, DataRow dataRow)
        {
            DbParameter[] commandParameters = null;
            if (connection == null) throw new ArgumentNullException("connection");
            {
                if ((spName != null) && (spName.Length > 0))
                {
                    if (dataRow != null && dataRow.Table.Columns.Count > 0)
                    {
                        commandParameters = GetSpParameterSet(connection, spName);
                        AssignParameterValues(commandParameters, dataRow);
                        return ExecuteScalar(connection, CommandType.StoredProcedure, spName, commandParameters);
                    }
                }
                else
                    throw new ArgumentNullException("spName");
                // As in the reader overload, a null or empty row falls through to a parameterless
                // call.
                object result = ExecuteScalar(connection, CommandType.StoredProcedure, spName);
                return result;
            }
        }
    }
}
