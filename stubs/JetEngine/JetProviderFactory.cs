// Stand-in for the Microsoft Access (Jet) engine: it hands the work to SQLite (Mono.Data.Sqlite).
// Registered in the application's config under the invariant name "System.Data.OleDb"; Register() makes that entry count.
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Reflection;

[assembly: System.Web.PreApplicationStartMethod(typeof(JetEngine.JetProviderFactory), "Register")]

namespace JetEngine
{
    public sealed class JetProviderFactory : DbProviderFactory
    {
        public static readonly JetProviderFactory Instance = new JetProviderFactory();

        // Optional overrides of appSettings "JetEngine.DatabaseFile" / "JetEngine.SchemaFile" (e.g. for tests); null = use appSettings.
        public static string DatabaseFile { get; set; }
        public static string SchemaFile { get; set; }

        // .NET 4 (and Mono) DbProviderFactories lists its own providers (System.Data.OleDb among them) first and silently
        // drops config entries with the same invariant name. Register() applies those entries of the application's
        // <system.data><DbProviderFactories> over the built-in ones. ASP.NET runs it at start-up (PreApplicationStartMethod);
        // other hosts (tests, console programs) call it once before DbProviderFactories.GetFactory.
        public static void Register()
        {
            var config = ConfigurationManager.GetSection("system.data") as DataSet;
            var wanted = config == null ? null : config.Tables["DbProviderFactories"];
            DbProviderFactories.GetFactoryClasses(); // loads the provider table
            var table = typeof(DbProviderFactories).GetField("_providerTable", BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null) as DataTable;
            if (wanted == null || table == null) return;
            lock (table)
                foreach (DataRow row in wanted.Rows)
                {
                    var old = table.Rows.Find(row["InvariantName"]);
                    if (old == null || Equals(old["AssemblyQualifiedName"], row["AssemblyQualifiedName"])) continue;
                    table.Rows.Remove(old);
                    table.Rows.Add(row.ItemArray);
                }
        }

        public override DbConnection CreateConnection() { return new JetConnection(); }
        public override DbCommand CreateCommand() { return new JetCommand(); }
        public override DbParameter CreateParameter() { return new JetParameter(); }
        public override DbDataAdapter CreateDataAdapter() { return new JetDataAdapter(); }
        public override DbCommandBuilder CreateCommandBuilder() { return new JetCommandBuilder(); }
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() { return new DbConnectionStringBuilder(); }
    }

    public sealed class JetException : DbException
    {
        public JetException(string message) : base(message) { }
        public JetException(string message, Exception inner) : base(message, inner) { }
    }

    public sealed class JetDataAdapter : DbDataAdapter
    {
        public JetDataAdapter() { }
        public JetDataAdapter(JetCommand selectCommand) { SelectCommand = selectCommand; }
        public JetDataAdapter(string selectCommandText, JetConnection connection) { SelectCommand = new JetCommand(selectCommandText, connection); }

        public event EventHandler<RowUpdatingEventArgs> RowUpdating;
        public event EventHandler<RowUpdatedEventArgs> RowUpdated;
        protected override void OnRowUpdating(RowUpdatingEventArgs e) { var h = RowUpdating; if (h != null) h(this, e); }
        protected override void OnRowUpdated(RowUpdatedEventArgs e) { var h = RowUpdated; if (h != null) h(this, e); }
    }

    // Generates INSERT/UPDATE/DELETE with positional '?' placeholders, as OleDb does.
    public sealed class JetCommandBuilder : DbCommandBuilder
    {
        public JetCommandBuilder() { QuotePrefix = "["; QuoteSuffix = "]"; }
        public JetCommandBuilder(JetDataAdapter adapter) : this() { DataAdapter = adapter; }

        protected override void ApplyParameterInfo(DbParameter p, DataRow row, StatementType type, bool whereClause) { }
        protected override string GetParameterName(int n) { return "@p" + n; }
        protected override string GetParameterName(string column) { return "@" + column; }
        protected override string GetParameterPlaceholder(int n) { return "?"; }
        protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
        {
            var a = adapter as JetDataAdapter;
            if (a == null) return;
            if (adapter == DataAdapter) a.RowUpdating -= Handler; else a.RowUpdating += Handler;
        }
        void Handler(object sender, RowUpdatingEventArgs e) { RowUpdatingHandler(e); }

        // Fills the command's parameters from the saved query's declared parameter list.
        public static void DeriveParameters(JetCommand command)
        {
            string pars, body, name = JetSql.Unquote(command.CommandText ?? "");
            if (!command.Connection.TryGetQuery(name, out pars, out body))
                throw new JetException("The Microsoft Jet database engine cannot find the input table or query '" + name + "'.");
            command.Parameters.Clear();
            foreach (var kv in JetSql.ParseParams(pars))
            {
                var t = JetSql.JetType(kv.Value) ?? typeof(string);
                var dbType = t == typeof(string) ? DbType.String : t == typeof(byte[]) ? DbType.Binary
                    : t == typeof(decimal) ? DbType.Currency : (DbType)Enum.Parse(typeof(DbType), Type.GetTypeCode(t) == TypeCode.Object ? "Guid" : Type.GetTypeCode(t).ToString());
                command.Parameters.Add(new JetParameter("@" + kv.Key, dbType));
            }
        }
    }
}
