/*
 * Builds OleDb parameters and queries for an Access database. MakeParam takes an OleDbType code
 * passed through a DbType argument and turns it into the matching DbType on a parameter made by
 * the OleDb factory.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;

namespace Oblelor.AccessDataProviders
{
    /// <summary>
    /// Access 数据库的 ADO.NET 提供者
    /// </summary>
    public class AccessProvider
    {
        /// <summary>
        /// OleDb 的 DbProviderFactory
        /// </summary>
        public DbProviderFactory Instance()
        {
            // The factory is looked up by its invariant name on every call; this throws
            // ArgumentException when that provider is not registered.
            return DbProviderFactories.GetFactory("System.Data.OleDb");
        }

        /// <summary>
        /// Access 取得最后插入的自动编号
        /// </summary>
        public string GetLastIdSql()
        {
            // @@IDENTITY gives the last autonumber made on the current connection, so it only
            // means something when it runs on the same connection as the insert.
            return "SELECT @@IDENTITY";
        }

        /// <summary>
        /// 创建参数；dbType 是调用方传入的 OleDbType 代码
        /// </summary>
        public DbParameter MakeParam(string paramName, DbType dbType, int size)
        {
            // The size is set after the name and type have been filled in by the two-argument
            // overload.
            DbParameter param = MakeParam(paramName, dbType);
            param.Size = size;
            return param;
        }

        public DbParameter MakeParam(string paramName, DbType dbType)
        {
            DbParameter param = Instance().CreateParameter();
            param.ParameterName = paramName;
            // The cast reads the argument's number as an OleDbType. A value made with
            // (DbType)OleDbType.VarWChar becomes DbType.String. A plain DbType.Boolean has the
            // number 3, which is OleDbType.Integer, so it becomes Int32.
            param.DbType = ToDbType((OleDbType)dbType);
            return param;
        }

        /// <summary>
        /// OleDbType 对应的 DbType
        /// </summary>
        private static DbType ToDbType(OleDbType oleDbType)
        {
            switch (oleDbType)
            {
                case OleDbType.Integer: return DbType.Int32;
                case OleDbType.Boolean: return DbType.Boolean;
                case OleDbType.Double: return DbType.Double;
                case OleDbType.VarWChar: return DbType.String;
                case OleDbType.DBTimeStamp: return DbType.DateTime;
                case OleDbType.Binary: return DbType.Binary;
                // Any code not listed here, such as OleDbType.Char, falls back to DbType.Object.
                default: return DbType.Object;
            }
        }
    }
}
