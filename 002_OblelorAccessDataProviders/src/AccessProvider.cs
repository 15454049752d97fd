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
            return DbProviderFactories.GetFactory("System.Data.OleDb");
        }

        /// <summary>
        /// Access 取得最后插入的自动编号
        /// </summary>
        public string GetLastIdSql()
        {
            return "SELECT @@IDENTITY";
        }

        /// <summary>
        /// 创建参数；dbType 是调用方传入的 OleDbType 代码
        /// </summary>
        public DbParameter MakeParam(string paramName, DbType dbType, int size)
        {
            DbParameter param = MakeParam(paramName, dbType);
            param.Size = size;
            return param;
        }

        public DbParameter MakeParam(string paramName, DbType dbType)
        {
            DbParameter param = Instance().CreateParameter();
            param.ParameterName = paramName;
            param.DbType = new OleDbParameter(paramName, (OleDbType)dbType).DbType;
            return param;
        }
    }
}
