/*
 * Static forwarders that take loosely typed object arguments, cast them and call DbHelper, Public,
 * Codec.StringDecoder or the framework, with NoInlining keeping each as its own call. A wrongly
 * typed argument makes the cast throw InvalidCastException.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Runtime.CompilerServices;
using Oblelor.Common;

namespace Oblelor.AccessDataProviders
{
    /// <summary>
    /// 数据提供者的内部包装方法
    /// </summary>
    public partial class DataProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MakeInParam(object paramName, DbType dbType, object value) { return DbHelper.MakeInParam((string)paramName, dbType, value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MakeInParam(object paramName, OleDbType dbType, object value) { return DbHelper.MakeInParam((string)paramName, (DbType)dbType, value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object InternString(object value) { return string.Intern((string)value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ResolveEncodedString(object data, int key) { return Codec.StringDecoder.DecodeString(data, key); }
        /// <summary>
        /// int.Parse accepts surrounding whitespace but throws FormatException on empty or
        /// non-numeric text and ArgumentNullException on null; the comma-separated delete methods
        /// rely on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ParseInt(object text) { return int.Parse((string)text); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte[] SerializeData(object data) { return Public.SerializeData(data); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ExecuteScalarCommand(CommandType commandType, string commandText) { return DbHelper.ExecuteScalar(commandType, commandText); }
        /// <summary>
        /// True only for a value that is not null, not DBNull and whose ToString parses as int,
        /// e.g. "42" gives true and "4.2" gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNumericValue(object value) { int result; return value != null && value != DBNull.Value && int.TryParse(value.ToString(), out result); }
        /// <summary>
        /// Convert.ToInt32 gives 0 for null but throws for DBNull.Value, so callers can check with
        /// IsNumericValue first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ToInt32Value(object value) { return Convert.ToInt32(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadRecord(object reader) { return ((DbDataReader)reader).Read(); }
    }
}
