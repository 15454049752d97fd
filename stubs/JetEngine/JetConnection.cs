// Stand-in for the Microsoft Access (Jet) engine: it hands the work to SQLite (Mono.Data.Sqlite).
// JetConnection ignores the connection string's contents; the database file comes from appSettings
// "JetEngine.DatabaseFile" and, when that file is absent, is created from the script named by "JetEngine.SchemaFile".
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace JetEngine
{
    public sealed class JetConnection : DbConnection, ICloneable
    {
        public const string DatabaseFileKey = "JetEngine.DatabaseFile";
        public const string SchemaFileKey = "JetEngine.SchemaFile";
        static readonly object CreateLock = new object();

        string connectionString = "", dataSource = "";
        ConnectionState state = ConnectionState.Closed;
        bool? hasQueries;
        internal SqliteConnection Inner { get; private set; }
        internal JetTransaction Tx;

        public JetConnection() { }
        public JetConnection(string connectionString) { this.connectionString = connectionString ?? ""; }

        public override string ConnectionString { get { return connectionString; } set { connectionString = value ?? ""; } }
        public override string Database { get { return ""; } }
        /// <summary>
        /// Gives the path from JetProviderFactory.DatabaseFile or the JetEngine.DatabaseFile
        /// setting, never the Data Source of the connection string as OleDbConnection does.
        /// </summary>
        public override string DataSource { get { return state == ConnectionState.Open ? dataSource : ResolvePath(Setting(DatabaseFileKey)) ?? ""; } }
        public override string ServerVersion { get { return "04.00.0000"; } }
        public override ConnectionState State { get { return state; } }
        /// <summary>
        /// Always 30, whatever the connection string says, whereas OleDbConnection reads Connect
        /// Timeout and defaults to 15 seconds.
        /// </summary>
        public override int ConnectionTimeout { get { return 30; } }
        protected override DbProviderFactory DbProviderFactory { get { return JetProviderFactory.Instance; } }
        public override void ChangeDatabase(string databaseName) { }

        public override void Open()
        {
            if (state == ConnectionState.Open) throw new InvalidOperationException("The connection is already open.");
            string db = ResolvePath(Setting(DatabaseFileKey));
            if (string.IsNullOrEmpty(db))
                throw new JetException("JetEngine stand-in: set appSettings key '" + DatabaseFileKey + "' (or JetProviderFactory.DatabaseFile) to the database file.");
            // A missing database file is created here from the schema script, or with no user
            // tables when no script is set, whereas the Jet engine fails to open a file that does
            // not exist.
            if (!File.Exists(db)) CreateDatabase(db);
            Inner = OpenFile(db, true);
            dataSource = db; hasQueries = null;
            state = ConnectionState.Open;
            OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
        }

        public override void Close()
        {
            if (state == ConnectionState.Closed) return;
            if (Tx != null) { try { Tx.Rollback(); } catch (Exception) { } Tx = null; }
            Inner.Dispose(); Inner = null;
            state = ConnectionState.Closed;
            OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
        }

        protected override void Dispose(bool disposing) { if (disposing) Close(); base.Dispose(disposing); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            CheckOpen();
            if (Tx != null) throw new InvalidOperationException("JetEngine stand-in: nested transactions are not supported.");
            // The requested level is only recorded and reported back. It never reaches SQLite,
            // whose transaction is begun without it, while OleDbConnection passes the level to the
            // provider.
            return Tx = new JetTransaction(this, Inner.BeginTransaction(), isolationLevel == IsolationLevel.Unspecified ? IsolationLevel.ReadCommitted : isolationLevel);
        }

        public new JetCommand CreateCommand() { return new JetCommand { Connection = this }; }
        protected override DbCommand CreateDbCommand() { return CreateCommand(); }
        public object Clone() { return new JetConnection(connectionString); }

        internal void CheckOpen() { if (state != ConnectionState.Open) throw new InvalidOperationException("The connection is not open."); }

        // ---- saved queries: table __jet_queries(name, params, sql)
        internal bool TryGetQuery(string name, out string pars, out string body)
        {
            pars = body = null;
            if (hasQueries == null) hasQueries = Convert.ToInt64(Scalar("SELECT count(*) FROM sqlite_master WHERE name='__jet_queries'", null)) > 0;
            if (!hasQueries.Value) return false;
            using (var cmd = new SqliteCommand("SELECT params, sql FROM __jet_queries WHERE name = @n", Inner))
            {
                cmd.Parameters.Add(new SqliteParameter("@n", name));
                using (var r = cmd.ExecuteReader())
                {
                    if (!r.Read()) return false;
                    pars = r.IsDBNull(0) ? "" : r.GetString(0); body = r.GetString(1);
                    return true;
                }
            }
        }

        internal bool IsTableOrView(string name)
        {
            return Convert.ToInt64(Scalar("SELECT count(*) FROM sqlite_master WHERE type IN ('table','view') AND name = @n COLLATE NOCASE", name)) > 0;
        }

        object Scalar(string sql, string arg)
        {
            using (var cmd = new SqliteCommand(sql, Inner))
            {
                if (arg != null) cmd.Parameters.Add(new SqliteParameter("@n", arg));
                if (Tx != null) cmd.Transaction = Tx.Inner;
                return cmd.ExecuteScalar();
            }
        }

        // CREATE PROCEDURE / DROP PROCEDURE; returns false if the statement is neither.
        internal static bool RunProcedureDdl(SqliteConnection c, SqliteTransaction tx, string stmt)
        {
            string name, pars = null, body = null;
            // Saved queries are rows of __jet_queries keyed by name without regard to case. CREATE
            // silently replaces a query of the same name, and DROP of an unknown name succeeds,
            // where Jet reports an error for an object that already exists or is missing.
            if ((name = JetSql.ParseDropProcedure(stmt)) == null && !JetSql.ParseProcedure(stmt, out name, out pars, out body)) return false;
            Exec(c, tx, "CREATE TABLE IF NOT EXISTS __jet_queries (name TEXT PRIMARY KEY COLLATE NOCASE, params TEXT, sql TEXT)");
            using (var cmd = new SqliteCommand(body == null ? "DELETE FROM __jet_queries WHERE name = @n"
                : "INSERT OR REPLACE INTO __jet_queries (name, params, sql) VALUES (@n, @p, @s)", c) { Transaction = tx })
            {
                cmd.Parameters.Add(new SqliteParameter("@n", name));
                cmd.Parameters.Add(new SqliteParameter("@p", pars));
                cmd.Parameters.Add(new SqliteParameter("@s", body));
                cmd.ExecuteNonQuery();
            }
            return true;
        }
        internal void ResetQueryCache() { hasQueries = null; }

        // ---- files
        static string Setting(string key)
        {
            string v = key == DatabaseFileKey ? JetProviderFactory.DatabaseFile : JetProviderFactory.SchemaFile;
            return string.IsNullOrEmpty(v) ? ConfigurationManager.AppSettings[key] : v;
        }

        // "~/x", "x" (relative) -> under AppDomain BaseDirectory (the web root in ASP.NET); |DataDirectory| -> App_Data.
        internal static string ResolvePath(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) return null;
            path = path.Trim();
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            if (path.StartsWith("|DataDirectory|", StringComparison.OrdinalIgnoreCase))
                path = Path.Combine(AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? Path.Combine(baseDir, "App_Data"),
                                    path.Substring(15).TrimStart('/', '\\'));
            if (path.StartsWith("~")) path = path.Substring(1).TrimStart('/', '\\');
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            return Path.GetFullPath(Path.IsPathRooted(path) ? path : Path.Combine(baseDir, path));
        }

        // WAL lets one connection write while another still reads (a page looping over a reader and updating).
        // Mono's Open sets the journal mode itself (DELETE unless told), so it goes in the connection string.
        static SqliteConnection OpenFile(string file, bool wal)
        {
            var c = new SqliteConnection("Data Source=" + file + ";Version=3;Pooling=False;Default Timeout=30;Journal Mode=" + (wal ? "WAL" : "Delete"));
            c.Open();
            Exec(c, null, "PRAGMA busy_timeout = 30000");
            return c;
        }

        static void Exec(SqliteConnection c, SqliteTransaction tx, string sql)
        {
            using (var cmd = new SqliteCommand(sql, c) { Transaction = tx }) cmd.ExecuteNonQuery();
        }

        // Builds the database in a temporary file from the schema script, then moves it into place.
        static void CreateDatabase(string db)
        {
            lock (CreateLock)
            {
                if (File.Exists(db)) return;
                string schema = ResolvePath(Setting(SchemaFileKey));
                if (schema != null && !File.Exists(schema))
                    throw new FileNotFoundException("JetEngine stand-in: schema script '" + schema + "' (appSettings '" + SchemaFileKey + "') not found.", schema);
                string dir = Path.GetDirectoryName(db);
                if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                string tmp = db + "." + Guid.NewGuid().ToString("N") + ".tmp";
                try
                {
                    using (var c = OpenFile(tmp, false))
                    {
                        using (var tx = c.BeginTransaction())
                        {
                            Exec(c, tx, "CREATE TABLE IF NOT EXISTS __jet_queries (name TEXT PRIMARY KEY COLLATE NOCASE, params TEXT, sql TEXT)");
                            if (schema != null)
                                foreach (string stmt in JetSql.Split(File.ReadAllText(schema), ';', true))
                                {
                                    if (RunProcedureDdl(c, tx, stmt)) continue;
                                    int n;
                                    try { Exec(c, tx, JetSql.Translate(stmt, null, out n)); }
                                    catch (Exception e) { throw new JetException("JetEngine stand-in: schema statement failed: " + e.Message + "\n" + stmt.Trim(), e); }
                                }
                            tx.Commit();
                        }
                    }
                    if (!File.Exists(db)) File.Move(tmp, db);
                }
                finally
                {
                    foreach (string f in new[] { tmp, tmp + "-wal", tmp + "-shm", tmp + "-journal" })
                        if (File.Exists(f)) File.Delete(f);
                }
            }
        }
    }

    public sealed class JetTransaction : DbTransaction
    {
        readonly JetConnection connection;
        readonly IsolationLevel level;
        internal SqliteTransaction Inner;
        internal JetTransaction(JetConnection c, SqliteTransaction inner, IsolationLevel level) { connection = c; Inner = inner; this.level = level; }
        protected override DbConnection DbConnection { get { return Inner == null ? null : connection; } }
        public override IsolationLevel IsolationLevel { get { return level; } }
        public override void Commit() { Done().Commit(); }
        public override void Rollback() { Done().Rollback(); }
        SqliteTransaction Done()
        {
            if (Inner == null) throw new InvalidOperationException("The transaction has already been committed or rolled back.");
            var t = Inner; Inner = null; connection.Tx = null; return t;
        }
        protected override void Dispose(bool disposing) { if (disposing && Inner != null) Rollback(); base.Dispose(disposing); }
    }
}
