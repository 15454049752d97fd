// Stand-in for the Microsoft Access (Jet) engine: it hands the work to SQLite (Mono.Data.Sqlite).
// JetDataReader wraps the SQLite reader and returns Jet's .NET types according to each column's declared Jet type.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace JetEngine
{
    public sealed class JetDataReader : DbDataReader
    {
        readonly SqliteDataReader r;
        readonly SqliteCommand cmd;
        readonly JetConnection connection;
        readonly CommandBehavior behavior;
        Type[] types;
        bool closed;

        internal JetDataReader(SqliteDataReader r, SqliteCommand cmd, JetConnection connection, CommandBehavior behavior)
        { this.r = r; this.cmd = cmd; this.connection = connection; this.behavior = behavior; }

        Type Declared(int i)
        {
            if (types == null)
            {
                types = new Type[r.FieldCount];
                for (int k = 0; k < types.Length; k++) types[k] = JetSql.JetType(DeclType(k));
            }
            return types[i];
        }
        string DeclType(int i) { try { return r.GetDataTypeName(i) ?? ""; } catch (Exception) { return ""; } }

        object Raw(int i)
        {
            if (r.IsDBNull(i)) return DBNull.Value;
            try { return r.GetValue(i); }
            catch (Exception)
            {
                try { return r.GetString(i); } catch (Exception) { }
                throw;
            }
        }

        public override object GetValue(int i) { return JetSql.ToJet(Raw(i), Declared(i)); }
        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }
        public override object this[int i] { get { return GetValue(i); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        public override Type GetFieldType(int i)
        {
            var t = Declared(i);
            if (t != null) return t;
            t = r.GetFieldType(i);
            return t == typeof(long) ? typeof(int) : t;
        }
        public override string GetDataTypeName(int i) { string d = DeclType(i); return d.Length > 0 ? d : GetFieldType(i).Name; }
        public override string GetName(int i) { return r.GetName(i); }
        public override int GetOrdinal(string name)
        {
            int n = FieldCount;
            for (int i = 0; i < n; i++) if (r.GetName(i) == name) return i;
            for (int i = 0; i < n; i++) if (string.Equals(r.GetName(i), name, StringComparison.OrdinalIgnoreCase)) return i;
            throw new IndexOutOfRangeException(name);
        }

        T As<T>(int i)
        {
            object v = GetValue(i);
            if (v is T) return (T)v;
            if (v is DBNull) throw new InvalidCastException("Data is Null. This method or property cannot be called on Null values.");
            return (T)JetSql.ToJet(v, typeof(T));
        }
        public override bool GetBoolean(int i) { return As<bool>(i); }
        public override byte GetByte(int i) { return As<byte>(i); }
        public override char GetChar(int i) { object v = GetValue(i); return v is char ? (char)v : As<string>(i)[0]; }
        public override DateTime GetDateTime(int i) { return As<DateTime>(i); }
        public override decimal GetDecimal(int i) { return As<decimal>(i); }
        public override double GetDouble(int i) { return As<double>(i); }
        public override float GetFloat(int i) { return As<float>(i); }
        public override Guid GetGuid(int i) { return As<Guid>(i); }
        public override short GetInt16(int i) { return As<short>(i); }
        public override int GetInt32(int i) { return As<int>(i); }
        public override long GetInt64(int i) { return As<long>(i); }
        public override string GetString(int i) { return As<string>(i); }
        public override bool IsDBNull(int i) { return r.IsDBNull(i); }

        public override long GetBytes(int i, long offset, byte[] buffer, int bufferOffset, int length)
        {
            byte[] b = As<byte[]>(i);
            if (buffer == null) return b.Length;
            int n = (int)Math.Max(0, Math.Min(length, b.Length - offset));
            Array.Copy(b, offset, buffer, bufferOffset, n);
            return n;
        }
        public override long GetChars(int i, long offset, char[] buffer, int bufferOffset, int length)
        {
            string s = As<string>(i);
            if (buffer == null) return s.Length;
            int n = (int)Math.Max(0, Math.Min(length, s.Length - offset));
            s.CopyTo((int)offset, buffer, bufferOffset, n);
            return n;
        }

        public override DataTable GetSchemaTable()
        {
            // Only DataType is replaced with the Jet-facing type. Every other column of the schema
            // table is as SQLite reports it, so provider types and column sizes are not Jet's.
            var t = r.GetSchemaTable();
            if (t == null || !t.Columns.Contains("DataType")) return t;
            t.Columns["DataType"].ReadOnly = false;
            foreach (DataRow row in t.Rows) row["DataType"] = GetFieldType(Convert.ToInt32(row["ColumnOrdinal"]));
            return t;
        }

        public override bool Read() { return r.Read(); }
        public override bool NextResult() { types = null; return r.NextResult(); }
        public override bool HasRows { get { return r.HasRows; } }
        public override int FieldCount { get { return r.FieldCount; } }
        public override int RecordsAffected { get { return r.RecordsAffected; } }
        public override int Depth { get { return 0; } }
        public override bool IsClosed { get { return closed; } }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this, (behavior & CommandBehavior.CloseConnection) != 0); }

        public override void Close()
        {
            if (closed) return;
            closed = true;
            r.Close();
            cmd.Dispose();
            if ((behavior & CommandBehavior.CloseConnection) != 0 && connection != null) connection.Close();
        }
        protected override void Dispose(bool disposing) { if (disposing) Close(); base.Dispose(disposing); }
    }
}
