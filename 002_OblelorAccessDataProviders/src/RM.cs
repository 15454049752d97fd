/*
 * Formats message templates such as the ones in Constants by filling their {0} placeholders;
 * GetString treats its name argument as the format string itself.
 */
namespace Oblelor.Common.Tools
{
    /// <summary>
    /// 数据访问的提示信息
    /// </summary>
    internal static class RM
    {
        public static string GetString(string name, params object[] args)
        {
            return string.Format(name, args);
        }
    }
}

namespace Oblelor.AccessDataProviders.OblelorCommon
{
    internal static class Constants
    {
        public const string TransactionNotCompleted = "The transaction was rollbacked or commited, please provide an open transaction. ({0})";
        public const string ConnectionStringNotInitialized = "The connection string is not initialized. ({0})";
        public const string Sql_GO = "GO";
    }
}
