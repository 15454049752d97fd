/*
 * Builds and caches database parameters for DbHelper, and wraps single ADO.NET and string calls in
 * small static methods that take and return object. GetCachedParameters keys a shared synchronized
 * Hashtable by connection string and command text. It runs DiscoverParameters only on a miss and
 * hands each caller a clone. The MakeInParam and MakeOutParam overloads all funnel into MakeParam,
 * which asks Provider for the parameter and then sets its direction and value. The static
 * constructor creates the cache table and lock object before any of these methods run.
 */
namespace Oblelor.AccessDataProviders
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.Common;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using Oblelor.Common;
    using Oblelor.Common.Config;

    public partial class DbHelper
    {
        /// <summary>
        /// Returns a private copy of the parameter set for a command, and asks the database only
        /// the first time a given connection and command text are seen. connection must be a
        /// DbConnection and commandText a string. A null connection, or a null or empty command
        /// text, throws ArgumentNullException before the cache is touched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DbParameter[] GetCachedParameters(object connection, object commandText, bool includeReturnValue)
        {
            if (connection == null)
                throw new ArgumentNullException("command");
            if (commandText == null || GetStringLength(commandText) == 0)
                throw new ArgumentNullException("commandParameters");

            // The key joins connection string and command text with ":", and adds
            // "IsParmsContains" when the return value is included. For example, "cs" and "GetUser"
            // give "cs:GetUser" or "cs:GetUserIsParmsContains", so the two parameter sets are
            // cached apart.
            string cacheKey = ((DbConnection)connection).ConnectionString + ":" + commandText + (includeReturnValue ? "IsParmsContains" : "");
            // The as cast gives null both when the key is missing and when the stored entry is not
            // a DbParameter[], so either case leads to discovery.
            DbParameter[] cachedParms = cache[cacheKey] as DbParameter[];
            // The synchronized table makes each single read and write thread-safe, but not this
            // check followed by the store. Two callers can both run discovery here, and the later
            // store replaces the earlier one.
            if (cachedParms == null)
            {
                DbParameter[] discoveredParms = DiscoverParameters(connection, commandText, includeReturnValue);
                // The discovered array itself is stored. This method only ever returns copies of
                // it, so its callers cannot change the stored array.
                cache[cacheKey] = discoveredParms;
                cachedParms = discoveredParms;
            }
            // Callers get copies, so values they set never reach the cached set that other callers
            // share.
            return CloneParameters(cachedParms);
        }

        /// <summary>
        /// Input parameter with an explicit size. A size of zero or less behaves like the overload
        /// without a size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DbParameter MakeInParam(string ParamName, DbType DbType, int Size, object Value)
        {
            DbParameter param = MakeParam (ParamName, DbType, Size, ParameterDirection.Input, Value);
            return param;
        }

        /// <summary>
        /// Input parameter without a size: passing 0 makes MakeParam pick the provider overload
        /// that leaves the size to the provider.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DbParameter MakeInParam(string ParamName, DbType DbType, object Value)
        {
            DbParameter param = MakeParam(ParamName, DbType, 0, ParameterDirection.Input, Value);
            return param;
        }

        /// <summary>
        /// Output parameter: the null value makes MakeParam keep the provider's default Value,
        /// which the command fills in after it runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DbParameter MakeOutParam(string ParamName, DbType DbType, int Size)
        {
            DbParameter param = MakeParam(ParamName, DbType, Size, ParameterDirection.Output, null);
            return param;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DbParameter MakeParam(string ParamName, DbType DbType, int Size, ParameterDirection Direction, object Value)
        {
            DbParameter param;
            // A size of zero or less uses the overload without a size, so the provider chooses the
            // size itself.
            if (Size > 0)
                param = Provider.MakeParam(ParamName, DbType, Size);
            else
                param = Provider.MakeParam(ParamName, DbType);

            param.Direction = Direction;
            // An output parameter with a null value keeps its default Value. Any other direction,
            // including input, is given the value as passed, even when it is null.
            if (!(Direction == ParameterDirection.Output && Value == null))
                param.Value = Value;

            return param;
        }

        /// <summary>
        /// Wraps ExecuteScalar and converts its result to a string, so callers never receive null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ExecuteScalarToStr(CommandType commandType, string commandText)
        {
            object result = ExecuteScalar(commandType, commandText);
            string resultStr;
            // A null result, such as a query that returns no rows, becomes "". DBNull.Value is not
            // null and goes to ToString, which also gives "".
            if (result != null)
                resultStr = result.ToString();
            else
                resultStr = "";
            return resultStr;
        }

        /// <summary>
        /// Same conversion as the overload above, for parameterized commands; the parameters go to
        /// ExecuteScalar unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ExecuteScalarToStr(CommandType commandType, string commandText, params DbParameter[] commandParameters)
        {
            object result = ExecuteScalar(commandType, commandText, commandParameters);
            string resultStr;
            // A null result becomes "", as in the overload without parameters.
            if (result != null)
                resultStr = result.ToString();
            else
                resultStr = "";
            return resultStr;
        }

        /// <summary>
        /// Instances carry no state; every other member shown here is static.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbHelper()
        {
        }

        /// <summary>
        /// Puts the shared static fields in their starting state when the type is first used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static DbHelper()
        {
            m_connectionstring = null;
            providerFactory = null;
            cachedProvider = null;
            executionCount = 0;
            // The table is wrapped so that every method of this shared static class can read and
            // write it from several request threads at once.
            cache = Hashtable.Synchronized(new Hashtable());
            // syncRoot gives the class one shared lock object, separate from the cache table.
            syncRoot = new object();
        }

        /// <summary>
        /// Reads the connection string from the site data configuration on every call; nothing is
        /// cached here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDbConnectString()
        {
            return SiteDataConfigs.GetDBConnectString;
        }

        /// <summary>
        /// Blocks until the monitor on lockObject is free. Every call must be paired with ExitLock
        /// on the same object, usually in a finally block, or other threads waiting on it stay
        /// blocked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnterLock(object lockObject)
        {
            Monitor.Enter(lockObject);
        }

        /// <summary>
        /// Returns the pooled instance of the string, so equal strings give one shared reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object InternString(object value)
        {
            return string.Intern((string)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDbType()
        {
            return SiteDataConfigs.GetDbType;
        }

        /// <summary>
        /// format must be a string; a placeholder above {0} throws FormatException because only one
        /// argument is supplied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatString(object format, object arg)
        {
            return string.Format((string)format, arg);
        }

        /// <summary>
        /// With throwOnError false, an unknown type name gives null instead of an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeByName(object typeName, bool throwOnError, bool ignoreCase)
        {
            return Type.GetType((string)typeName, throwOnError, ignoreCase);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateInstance(Type type)
        {
            // Needs a public parameterless constructor on the type, or it throws.
            return Activator.CreateInstance(type);
        }

        /// <summary>
        /// Releases a monitor taken by EnterLock; it throws SynchronizationLockException if the
        /// calling thread does not hold it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExitLock(object lockObject)
        {
            Monitor.Exit(lockObject);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static AccessProvider GetProvider()
        {
            return Provider;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderInstance(object provider)
        {
            return ((AccessProvider)provider).Instance();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetBaseConfigs()
        {
            SiteBaseConfigs.ResetConfig();
        }

        /// <summary>
        /// Like the wrappers that follow, this casts its object argument to the ADO.NET type it
        /// needs, so a wrong type throws InvalidCastException at run time instead of failing to
        /// compile.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParameters(object command)
        {
            return ((DbCommand)command).Parameters;
        }

        /// <summary>
        /// Returns the index the parameter receives in the collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddParameter(object parameters, object parameter)
        {
            return ((DbParameterCollection)parameters).Add(parameter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParameterValue(object parameter, object value)
        {
            ((DbParameter)parameter).Value = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ParameterDirection GetParameterDirection(object parameter)
        {
            return ((DbParameter)parameter).Direction;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParameterValue(object parameter)
        {
            return ((DbParameter)parameter).Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParameterName(object parameter)
        {
            return ((DbParameter)parameter).ParameterName;
        }

        /// <summary>
        /// startIndex may equal the length, which gives an empty string; a larger index throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSubstring(object value, int startIndex)
        {
            return ((string)value).Substring(startIndex);
        }

        /// <summary>
        /// Throws ArgumentException when the row's table has no column of that name. GetColumnIndex
        /// returns -1 for a missing name and can be used to check first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowValue(object row, object columnName)
        {
            return ((DataRow)row)[(string)columnName];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowTable(object row)
        {
            return ((DataRow)row).Table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableColumns(object table)
        {
            return ((DataTable)table).Columns;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetColumnIndex(object columns, object columnName)
        {
            return ((DataColumnCollection)columns).IndexOf((string)columnName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatWithArgs(object format, object arg0, object arg1)
        {
            return string.Format((string)format, arg0, arg1);
        }

        /// <summary>
        /// GetCachedParameters uses this to reject empty command text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object value)
        {
            return ((string)value).Length;
        }

        /// <summary>
        /// Goes through the IDataParameter interface, so any provider's parameter type is accepted,
        /// not only DbParameter subclasses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataParameterValue(object parameter)
        {
            return ((IDataParameter)parameter).Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCommandType(object command, CommandType commandType)
        {
            ((DbCommand)command).CommandType = commandType;
        }

        /// <summary>
        /// A null transaction casts without error and clears the command's transaction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTransaction(object command, object transaction)
        {
            ((DbCommand)command).Transaction = (DbTransaction)transaction;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTransactionConnection(object transaction)
        {
            return ((DbTransaction)transaction).Connection;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCommandConnection(object command, object connection)
        {
            ((DbCommand)command).Connection = (DbConnection)connection;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCommandText(object command, object commandText)
        {
            ((DbCommand)command).CommandText = (string)commandText;
        }

        /// <summary>
        /// Throws InvalidOperationException if the connection is already open; GetConnectionState
        /// can be checked first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OpenConnection(object connection)
        {
            ((DbConnection)connection).Open();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ConnectionState GetConnectionState(object connection)
        {
            return ((DbConnection)connection).State;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetParameterCount(object parameters)
        {
            return ((DbParameterCollection)parameters).Count;
        }

        /// <summary>
        /// The array must have room from index onward for as many items as GetParameterCount
        /// reports.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyParametersTo(object parameters, object array, int index)
        {
            ((DbParameterCollection)parameters).CopyTo((Array)array, index);
        }

        /// <summary>
        /// Removing shifts every later parameter down by one index, so a loop that removes several
        /// should run from the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveParameterAt(object parameters, int index)
        {
            ((DbParameterCollection)parameters).RemoveAt(index);
        }
    }
}
