// Stand-in for the Microsoft Access (Jet) engine: it hands the work to SQLite (Mono.Data.Sqlite).
// JetCommand takes Access SQL, rewrites what SQLite lacks (JetSql) and binds parameters by position, as OleDb does.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace JetEngine
{
    public sealed class JetCommand : DbCommand, ICloneable
    {
        static readonly Regex ByName = new Regex(@"^\s*(?:EXEC(?:UTE)?\s+)?(\[[^\]]+\]|[A-Za-z_][\w$]*)\s*;?\s*$", RegexOptions.IgnoreCase);
        readonly JetParameterCollection parameters = new JetParameterCollection();
        JetConnection connection;
        SqliteCommand running;

        public JetCommand() { CommandText = ""; CommandTimeout = 30; CommandType = CommandType.Text; UpdatedRowSource = UpdateRowSource.Both; }
        public JetCommand(string commandText) : this() { CommandText = commandText; }
        public JetCommand(string commandText, JetConnection connection) : this(commandText) { this.connection = connection; }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        /// <summary>
        /// DesignTimeVisible starts as false here, while OleDbCommand starts it as true.
        /// </summary>
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new JetConnection Connection { get { return connection; } set { connection = value; } }
        protected override DbConnection DbConnection
        {
            get { return connection; }
            set
            {
                if (value != null && !(value is JetConnection)) throw new ArgumentException("JetCommand needs a JetConnection.");
                connection = (JetConnection)value;
            }
        }
        public new JetParameterCollection Parameters { get { return parameters; } }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
        protected override DbTransaction DbTransaction { get; set; }

        /// <summary>
        /// This stub's Prepare does nothing, not even check that the connection is open;
        /// OleDbCommand.Prepare has the provider compile the command and throws on a closed
        /// connection.
        /// </summary>
        public override void Prepare() { }
        public override void Cancel() { var r = running; if (r != null) try { r.Cancel(); } catch (Exception) { } }
        public new JetParameter CreateParameter() { return new JetParameter(); }
        protected override DbParameter CreateDbParameter() { return CreateParameter(); }

        public object Clone()
        {
            var c = new JetCommand(CommandText, connection) { CommandType = CommandType, CommandTimeout = CommandTimeout, UpdatedRowSource = UpdatedRowSource, Transaction = Transaction };
            foreach (DbParameter p in parameters) c.parameters.Add(p is ICloneable ? ((ICloneable)p).Clone() : p);
            return c;
        }

        public override int ExecuteNonQuery()
        {
            if (CommandType == CommandType.Text && IsProcedureDdl()) return 0;
            using (var cmd = Build()) return Run(cmd.ExecuteNonQuery);
        }

        public override object ExecuteScalar()
        {
            using (var r = ExecuteDbDataReader(CommandBehavior.Default))
                return r.Read() && r.FieldCount > 0 ? r.GetValue(0) : null;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            var cmd = Build();
            try { return new JetDataReader(Run(() => cmd.ExecuteReader(behavior & ~CommandBehavior.CloseConnection)), cmd, connection, behavior); }
            catch { cmd.Dispose(); throw; }
        }

        T Run<T>(Func<T> f)
        {
            try { return f(); }
            catch (SqliteException e) { throw new JetException(e.Message, e); }
            finally { running = null; }
        }

        bool IsProcedureDdl()
        {
            if (connection == null) return false;
            connection.CheckOpen();
            string t = CommandText ?? "";
            if (!Regex.IsMatch(t, @"^\s*(CREATE|DROP)\s+PROC", RegexOptions.IgnoreCase)) return false;
            JetConnection.RunProcedureDdl(connection.Inner, connection.Tx == null ? null : connection.Tx.Inner, t);
            connection.ResetQueryCache();
            return true;
        }

        // The SQLite command: the Access SQL rewritten, placeholders bound by position.
        SqliteCommand Build()
        {
            if (connection == null) throw new InvalidOperationException("JetCommand: Connection property has not been initialized.");
            connection.CheckOpen();
            string text = CommandText ?? "", pars = null, body;
            var m = ByName.Match(text);
            // As Jet: a saved query's bare name is no SQL statement; it runs as a stored procedure or after EXEC.
            if (CommandType == CommandType.Text && m.Success && !Regex.IsMatch(text, @"^\s*EXEC", RegexOptions.IgnoreCase))
                throw new JetException("Invalid SQL statement; expected 'DELETE', 'INSERT', 'PROCEDURE', 'SELECT', or 'UPDATE'.");
            if (CommandType == CommandType.StoredProcedure || CommandType == CommandType.TableDirect || m.Success)
            {
                string name = m.Success ? JetSql.Unquote(m.Groups[1].Value) : text.Trim();
                if (CommandType != CommandType.TableDirect && connection.TryGetQuery(name, out pars, out body)) text = body;
                else if (CommandType != CommandType.Text && connection.IsTableOrView(name)) text = "SELECT * FROM [" + name + "]";
                else
                    throw new JetException("The Microsoft Jet database engine cannot find the input table or query '" + name + "'.");
            }
            List<string> declared = null;
            if (!string.IsNullOrWhiteSpace(pars)) declared = JetSql.ParseParams(pars).ConvertAll(kv => kv.Key);
            int count;
            string sql = JetSql.Translate(text, declared, out count, declared != null && !pars.TrimStart().StartsWith("@"));
            var values = new List<DbParameter>();
            foreach (DbParameter p in parameters) if (p.Direction != ParameterDirection.ReturnValue) values.Add(p);
            if (values.Count < count) throw new JetException("No value given for one or more required parameters.");
            var cmd = new SqliteCommand(sql, connection.Inner) { CommandTimeout = CommandTimeout };
            var tx = (Transaction as JetTransaction) ?? connection.Tx;
            if (tx != null && tx.Inner != null) cmd.Transaction = tx.Inner;
            for (int i = 0; i < count; i++) cmd.Parameters.Add(new SqliteParameter(JetSql.P(i), JetSql.ToDb(values[i])));
            running = cmd;
            return cmd;
        }
    }

    public sealed class JetParameter : DbParameter, ICloneable
    {
        DbType? dbType;
        string name = "", sourceColumn = "";
        public JetParameter() { Direction = ParameterDirection.Input; SourceVersion = DataRowVersion.Current; IsNullable = true; }
        public JetParameter(string name, DbType dbType) : this() { ParameterName = name; DbType = dbType; }

        public override DbType DbType { get { return dbType ?? Infer(Value); } set { dbType = value; } }
        public override void ResetDbType() { dbType = null; }
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get { return name; } set { name = value ?? ""; } }
        public override int Size { get; set; }
        public override string SourceColumn { get { return sourceColumn; } set { sourceColumn = value ?? ""; } }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }
        public object Clone() { return MemberwiseClone(); }
        public override string ToString() { return name; }

        // TypeCode names Boolean..DateTime (but Char) are also DbType names.
        static DbType Infer(object v)
        {
            if (v == null || v is DBNull) return DbType.String;
            if (v is Enum) return DbType.Int32;
            if (v is byte[]) return DbType.Binary;
            if (v is Guid) return DbType.Guid;
            var tc = Type.GetTypeCode(v.GetType());
            return tc >= TypeCode.Boolean && tc <= TypeCode.DateTime && tc != TypeCode.Char ? (DbType)Enum.Parse(typeof(DbType), tc.ToString()) : DbType.String;
        }
    }

    // Parameters are kept in the order they were added; any DbParameter is accepted.
    public sealed class JetParameterCollection : DbParameterCollection
    {
        readonly List<DbParameter> list = new List<DbParameter>();
        public override int Count { get { return list.Count; } }
        public override object SyncRoot { get { return ((System.Collections.ICollection)list).SyncRoot; } }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }
        public new DbParameter this[int index] { get { return list[index]; } set { list[index] = value; } }
        public new DbParameter this[string name] { get { return GetParameter(name); } set { SetParameter(name, value); } }

        /// <summary>
        /// Any DbParameter is accepted, and a parameter already held by another collection is added
        /// again; OleDbParameterCollection takes only OleDbParameter objects, throws
        /// ArgumentNullException on null rather than InvalidCastException, and throws
        /// ArgumentException for a parameter already in another collection.
        /// </summary>
        public override int Add(object value) { list.Add(Check(value)); return list.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { list.Clear(); }
        public override bool Contains(object value) { return list.Contains(value as DbParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((System.Collections.ICollection)list).CopyTo(array, index); }
        public override System.Collections.IEnumerator GetEnumerator() { return list.GetEnumerator(); }
        public override int IndexOf(object value) { return list.IndexOf(value as DbParameter); }
        public override int IndexOf(string name)
        {
            for (int i = 0; i < list.Count; i++)
                if (string.Equals(list[i].ParameterName, name, StringComparison.OrdinalIgnoreCase)
                    || string.Equals((list[i].ParameterName ?? "").TrimStart('@'), (name ?? "").TrimStart('@'), StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }
        public override void Insert(int index, object value) { list.Insert(index, Check(value)); }
        public override void Remove(object value) { list.Remove(value as DbParameter); }
        public override void RemoveAt(int index) { list.RemoveAt(index); }
        public override void RemoveAt(string name) { int i = IndexOf(name); if (i >= 0) list.RemoveAt(i); }
        protected override DbParameter GetParameter(int index) { return list[index]; }
        protected override DbParameter GetParameter(string name)
        {
            int i = IndexOf(name);
            if (i < 0) throw new IndexOutOfRangeException("Parameter '" + name + "' not found.");
            return list[i];
        }
        protected override void SetParameter(int index, DbParameter value) { list[index] = value; }
        protected override void SetParameter(string name, DbParameter value)
        {
            int i = IndexOf(name);
            // Setting by a name that is not found appends the parameter in this stub;
            // OleDbParameterCollection throws IndexOutOfRangeException instead.
            if (i < 0) list.Add(value); else list[i] = value;
        }
        static DbParameter Check(object value)
        {
            var p = value as DbParameter;
            if (p == null) throw new InvalidCastException("JetParameterCollection only accepts DbParameter objects.");
            return p;
        }
    }
}
