// Stand-in for the Microsoft Access (Jet) engine: it hands the work to SQLite (Mono.Data.Sqlite).
// JetSql rewrites the Access SQL and DDL the code writes into SQLite SQL, and maps values both ways.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace JetEngine
{
    internal static class JetSql
    {
        const StringComparison OIC = StringComparison.OrdinalIgnoreCase;
        const RegexOptions RX = RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant;
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        internal const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        const string Name = @"(\[[^\]]*\]|""[^""]*""|[\w$]+)";

        internal static string P(int i) { return "@__jp" + i; }
        internal static string Format(DateTime d) { return d.ToString(DateFormat, Inv); }

        // Access SQL -> SQLite. Each placeholder (? or @name; also [name] for a saved query whose parameters are
        // declared without '@', and @name) becomes @__jpN: declared names take their declared index, the others the
        // next index in order.
        internal static string Translate(string sql, IList<string> declared, out int count, bool bracketParams = false)
        {
            sql = Ddl(sql);
            var sb = new StringBuilder(sql.Length + 16);
            var outer = new Stack<string>();
            string limit = null;
            int next = declared == null ? 0 : declared.Count, n = sql.Length, i = 0;
            while (i < n)
            {
                char c = sql[i];
                if (c == '\'' || c == '"' || c == '[' || c == '`')
                {
                    int j = EndQuoted(sql, i);
                    int d = c == '[' && bracketParams && declared != null && PrevChar(sql, i) != '.' ? IndexOf(declared, sql.Substring(i + 1, j - i - 2)) : -1;
                    if (d >= 0) sb.Append(P(d)); else sb.Append(sql, i, j - i);
                    i = j; continue;
                }
                if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; continue; }
                if (c == '?') { sb.Append(P(next++)); i++; continue; }
                if (c == '@' && i + 1 < n)
                {
                    if (sql[i + 1] == '@')
                    {
                        string w = Word(sql, i + 2);
                        sb.Append(w.Equals("IDENTITY", OIC) ? "last_insert_rowid()" : "@@" + w);
                        i += 2 + w.Length; continue;
                    }
                    string name = Word(sql, i + 1);
                    if (name.Length > 0)
                    {
                        int d = declared == null ? -1 : IndexOf(declared, name);
                        sb.Append(P(d >= 0 ? d : next++)); i += 1 + name.Length; continue;
                    }
                }
                // In Access, & treats a Null operand as an empty string, but SQLite's || gives
                // NULL when either side is NULL, so concatenating a Null column yields Null here.
                if (c == '&') { sb.Append("||"); i++; continue; }
                if (c == '(') { outer.Push(limit); limit = null; sb.Append(c); i++; continue; }
                if (c == ')')
                {
                    if (limit != null) AppendLimit(sb, limit);
                    limit = outer.Count > 0 ? outer.Pop() : null;
                    sb.Append(c); i++; continue;
                }
                if (c == ';' && outer.Count == 0 && limit != null) { AppendLimit(sb, limit); limit = null; }
                if ((char.IsLetter(c) || c == '_') && (i == 0 || !IsWordChar(sql[i - 1])))
                {
                    string w = Word(sql, i), u = w.ToUpperInvariant();
                    int j = i + w.Length;
                    if (u == "SELECT")
                    {
                        sb.Append(w);
                        int k = SkipWs(sql, j);
                        string w2 = Word(sql, k), u2 = w2.ToUpperInvariant();
                        if (u2 == "DISTINCT" || u2 == "ALL" || u2 == "DISTINCTROW")
                        {
                            // DISTINCTROW becomes DISTINCT, which compares only the selected
                            // columns. In Access, DISTINCTROW drops only rows that duplicate whole
                            // records of the underlying tables, so results differ when selected
                            // values repeat across different records.
                            sb.Append(' ').Append(u2 == "DISTINCTROW" ? "DISTINCT" : w2);
                            j = k + w2.Length; k = SkipWs(sql, j); u2 = Word(sql, k).ToUpperInvariant();
                        }
                        if (u2 == "TOP")
                        {
                            int m = SkipWs(sql, k + 3), e = m;
                            while (e < n && char.IsDigit(sql[e])) e++;
                            if (e > m)
                            {
                                // Access accepts TOP n PERCENT, but here it throws
                                // NotSupportedException.
                                if (Word(sql, SkipWs(sql, e)).Equals("PERCENT", OIC))
                                    throw new NotSupportedException("JetEngine stand-in: TOP n PERCENT is not supported.");
                                limit = sql.Substring(m, e - m); j = e;
                            }
                        }
                        i = j; continue;
                    }
                    int q = SkipWs(sql, j);
                    if (q < n && sql[q] == '(' && PrevChar(sql, i) != '.')
                    {
                        int r = SkipWs(sql, q + 1);
                        string rep = null;
                        if (r < n && sql[r] == ')')
                            rep = u == "NOW" ? "datetime('now','localtime')" : u == "DATE" ? "datetime('now','localtime','start of day')"
                                : u == "TIME" ? "time('now','localtime')" : null;
                        if (rep != null) { sb.Append(rep); i = r + 1; continue; }
                    }
                    sb.Append(w); i = j; continue;
                }
                sb.Append(c); i++;
            }
            if (limit != null) AppendLimit(sb, limit);
            count = next;
            return sb.ToString();
        }

        static void AppendLimit(StringBuilder sb, string limit)
        {
            int end = sb.Length;
            while (end > 0 && char.IsWhiteSpace(sb[end - 1])) end--;
            sb.Insert(end, " LIMIT " + limit);
        }

        // ---- DDL: CREATE TABLE / ALTER TABLE ADD / CREATE INDEX in Jet form -> SQLite form.
        static readonly Regex CreateTable = new Regex(@"^\s*CREATE\s+TABLE\s+" + Name + @"\s*\(", RX);
        static readonly Regex AlterAdd = new Regex(@"^(\s*ALTER\s+TABLE\s+" + Name + @"\s+ADD(?:\s+COLUMN)?\s+)(.*?)(;?\s*)$", RX);
        /// <summary>
        /// The trailing WITH options of a Jet CREATE INDEX (PRIMARY, DISALLOW NULL, IGNORE NULL)
        /// are matched and dropped, so here they neither make a primary key nor reject Null keys.
        /// </summary>
        static readonly Regex CreateIndex = new Regex(@"^\s*CREATE\s+(UNIQUE\s+)?INDEX\s+" + Name + @"\s+ON\s+" + Name + @"\s*(\(.*\))\s*(?:WITH\s+[\w\s]+)?(;?\s*)$", RX);
        static readonly Regex ColDef = new Regex(@"^(" + Name + @"\s+)([A-Za-z]+)(\s*\([^)]*\))?(.*)$", RX);

        static string Ddl(string sql)
        {
            var m = CreateTable.Match(sql);
            if (m.Success)
            {
                int open = m.Length - 1, close = EndQuoted(sql, open);
                var defs = Split(sql.Substring(open + 1, close - open - 2), ',', false);
                string counter = null;
                for (int k = 0; k < defs.Count; k++) defs[k] = ColumnDef(defs[k], ref counter);
                if (counter != null) defs.RemoveAll(d => Regex.IsMatch(d, @"^\s*(CONSTRAINT\s+" + Name + @"\s+)?PRIMARY\s+KEY\s*\(", RX));
                return sql.Substring(0, open + 1) + string.Join(", ", defs) + sql.Substring(close - 1);
            }
            m = AlterAdd.Match(sql);
            if (m.Success) { string counter = null; return m.Groups[1].Value + ColumnDef(m.Groups[3].Value, ref counter) + m.Groups[4].Value; }
            m = CreateIndex.Match(sql);
            // The index is stored under the name table_index instead of the name written, so a
            // later statement naming the index as Jet would name it does not find it.
            if (m.Success)
                return "CREATE " + m.Groups[1].Value + "INDEX [" + Unquote(m.Groups[3].Value) + "_" + Unquote(m.Groups[2].Value) + "] ON "
                    + m.Groups[3].Value + " " + m.Groups[4].Value + m.Groups[5].Value;
            return sql;
        }

        static string ColumnDef(string def, ref string counter)
        {
            def = def.Trim();
            string first = Word(def, 0).ToUpperInvariant();
            if (first == "CONSTRAINT" || first == "PRIMARY" || first == "UNIQUE" || first == "FOREIGN" || first == "CHECK") return def;
            var m = ColDef.Match(def);
            if (!m.Success) return def;
            string name = m.Groups[1].Value, type = m.Groups[3].Value.ToUpperInvariant(), size = m.Groups[4].Value, rest = m.Groups[5].Value;
            rest = Regex.Replace(rest, @"\bWITH\s+COMP(RESSION)?\b", "", RX);
            rest = Regex.Replace(rest, @"\bDEFAULT\s+(?:(Yes|True|On)\b|(No|False|Off)\b|=?\s*([A-Za-z_]\w*\s*\([^)]*\)))", x =>
                "DEFAULT " + (x.Groups[1].Success ? "1" : x.Groups[2].Success ? "0" : "(" + x.Groups[3].Value + ")"), RX);
            switch (type)
            {
                case "COUNTER": case "AUTOINCREMENT": case "IDENTITY":
                    counter = name.Trim();
                    rest = Regex.Replace(rest, @"\b(NOT\s+NULL|(CONSTRAINT\s+" + Name + @"\s+)?PRIMARY\s+KEY|UNIQUE)\b", "", RX);
                    return name + "INTEGER PRIMARY KEY AUTOINCREMENT" + rest;
                // SQLite gives these names NUMERIC affinity, which would turn '0123' into 123: use Jet's own synonyms.
                case "MEMO": case "NOTE": case "LONGCHAR": type = "LONGTEXT"; size = ""; break;
                case "STRING": case "ALPHANUMERIC": type = "TEXT"; break;
            }
            return name + type + size + rest;
        }

        // ---- Saved queries: CREATE PROCEDURE name [(p1 type, ...)] AS body
        static readonly Regex ProcHead = new Regex(@"^\s*CREATE\s+PROC(?:EDURE)?\s+" + Name + @"\s*", RX);
        static readonly Regex DropProc = new Regex(@"^\s*DROP\s+PROC(?:EDURE)?\s+" + Name + @"\s*;?\s*$", RX);

        internal static bool ParseProcedure(string stmt, out string name, out string pars, out string body)
        {
            name = pars = body = null;
            var m = ProcHead.Match(stmt);
            if (!m.Success) return false;
            name = Unquote(m.Groups[1].Value);
            string tail = stmt.Substring(m.Length);
            if (tail.StartsWith("("))
            {
                int close = EndQuoted(tail, 0);
                pars = tail.Substring(1, close - 2); tail = tail.Substring(close);
            }
            var a = Regex.Match(tail, @"^\s*(.*?)\bAS\s+(.*)$", RX);
            if (!a.Success) throw new JetException("Syntax error in CREATE PROCEDURE statement.");
            pars = (pars ?? a.Groups[1].Value).Trim();
            body = a.Groups[2].Value.Trim().TrimEnd(';').Trim();
            return true;
        }

        internal static string ParseDropProcedure(string stmt)
        {
            var m = DropProc.Match(stmt);
            return m.Success ? Unquote(m.Groups[1].Value) : null;
        }

        // "@p1 TEXT(50), [p2] LONG" -> (name, type) pairs
        internal static List<KeyValuePair<string, string>> ParseParams(string pars)
        {
            var list = new List<KeyValuePair<string, string>>();
            if (string.IsNullOrWhiteSpace(pars)) return list;
            foreach (var p in Split(pars, ',', false))
            {
                string s = p.Trim().TrimStart('@');
                int end = s.StartsWith("[") ? EndQuoted(s, 0) : s.IndexOfAny(new[] { ' ', '\t', '\r', '\n' });
                if (end < 0) end = s.Length;
                list.Add(new KeyValuePair<string, string>(Unquote(s.Substring(0, end)), s.Substring(end).Trim()));
            }
            return list;
        }

        // Splits a script on ';' outside quotes, brackets and -- comments; drops empty statements and comments.
        internal static List<string> Split(string text, char sep, bool script)
        {
            var list = new List<string>();
            var sb = new StringBuilder();
            int depth = 0;
            for (int i = 0; i < text.Length;)
            {
                char c = text[i];
                if (c == '\'' || c == '"' || c == '[' || c == '`') { int j = EndQuoted(text, i); sb.Append(text, i, j - i); i = j; continue; }
                if (script && c == '-' && i + 1 < text.Length && text[i + 1] == '-') { while (i < text.Length && text[i] != '\n') i++; continue; }
                if (!script && c == '(') depth++;
                if (!script && c == ')') depth--;
                if (c == sep && depth == 0) { list.Add(sb.ToString()); sb.Clear(); i++; continue; }
                sb.Append(c); i++;
            }
            list.Add(sb.ToString());
            if (script) list.RemoveAll(s => s.Trim().Length == 0);
            return list;
        }

        // ---- helpers
        // index just past the quoted section (or balanced parenthesis group) starting at i
        static int EndQuoted(string s, int i)
        {
            char open = s[i], close = open == '[' ? ']' : open;
            if (open == '(')
            {
                int depth = 0;
                for (int j = i; j < s.Length;)
                {
                    char c = s[j];
                    if (c == '\'' || c == '"' || c == '[') { j = EndQuoted(s, j); continue; }
                    if (c == '(') depth++;
                    else if (c == ')' && --depth == 0) return j + 1;
                    j++;
                }
                return s.Length;
            }
            for (int j = i + 1; j < s.Length; j++)
                if (s[j] == close)
                {
                    if (close != ']' && j + 1 < s.Length && s[j + 1] == close) { j++; continue; }
                    return j + 1;
                }
            return s.Length;
        }

        static bool IsWordChar(char c) { return char.IsLetterOrDigit(c) || c == '_' || c == '$'; }
        static string Word(string s, int i) { int j = i; while (j < s.Length && IsWordChar(s[j])) j++; return s.Substring(i, j - i); }
        static int SkipWs(string s, int i) { while (i < s.Length && char.IsWhiteSpace(s[i])) i++; return i; }
        static char PrevChar(string s, int i) { i--; while (i >= 0 && char.IsWhiteSpace(s[i])) i--; return i >= 0 ? s[i] : '\0'; }
        static int IndexOf(IList<string> names, string name)
        {
            for (int k = 0; k < names.Count; k++) if (string.Equals(names[k], name, OIC)) return k;
            return -1;
        }
        internal static string Unquote(string s)
        {
            s = s.Trim();
            return s.Length >= 2 && (s[0] == '[' || s[0] == '"' || s[0] == '`') ? s.Substring(1, s.Length - 2) : s;
        }

        internal static bool TryParseDate(string s, out DateTime d)
        {
            s = s.Trim();
            return DateTime.TryParseExact(s, new[] { DateFormat, "yyyy-MM-dd", "yyyyMMdd", "yyyyMMddHHmmss", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFF" },
                       Inv, DateTimeStyles.None, out d)
                || DateTime.TryParse(s, Inv, DateTimeStyles.None, out d)
                || DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d);
        }

        // ---- values: .NET -> SQLite (binding)
        internal static object ToDb(DbParameter p)
        {
            object v = p.Value;
            if (v == null || v is DBNull) return DBNull.Value;
            if (v is DateTime) return Format((DateTime)v);
            if (v is DateTimeOffset) return Format(((DateTimeOffset)v).LocalDateTime);
            // Jet stores a true Yes/No value as -1, but here it is stored as 1, and a string "-1"
            // bound as Boolean also becomes 1. A statement comparing a Yes/No column with -1
            // therefore finds rows in Access that it does not find here.
            if (v is bool) return (bool)v ? 1L : 0L;
            if (v is Enum || v is uint || v is ulong || v is ushort || v is sbyte) return Convert.ToInt64(v, Inv);
            // Jet keeps Currency and Decimal values exact, but here a decimal is bound as double,
            // so digits beyond double precision are rounded.
            if (v is decimal) return (double)(decimal)v;
            if (v is Guid) return ((Guid)v).ToString("B").ToUpperInvariant();
            if (v is char || v is TimeSpan) return Convert.ToString(v, Inv);
            var s = v as string;
            if (s == null) return v;
            switch (p.DbType)
            {
                case DbType.Date: case DbType.DateTime: case DbType.DateTime2: case DbType.DateTimeOffset:
                    DateTime d; return TryParseDate(s, out d) ? Format(d) : s;
                case DbType.Boolean:
                    bool b; return bool.TryParse(s, out b) ? (b ? 1L : 0L) : s.Trim() == "-1" ? 1L : (object)s;
                case DbType.Byte: case DbType.Int16: case DbType.Int32: case DbType.Int64:
                    long l; return long.TryParse(s, NumberStyles.Integer, Inv, out l) ? l : (object)s;
                case DbType.Double: case DbType.Single: case DbType.Decimal: case DbType.Currency: case DbType.VarNumeric:
                    double x; return double.TryParse(s, NumberStyles.Float, Inv, out x) ? x : (object)s;
            }
            return s;
        }

        // ---- values: SQLite -> Jet's .NET types, by the column's declared (Jet) type
        internal static Type JetType(string decl)
        {
            if (string.IsNullOrEmpty(decl)) return null;
            string u = decl.Trim().ToUpperInvariant();
            int k = u.IndexOfAny(new[] { '(', ' ' });
            if (k > 0) u = u.Substring(0, k);
            switch (u)
            {
                case "COUNTER": case "AUTOINCREMENT": case "IDENTITY": case "INTEGER": case "INT": case "LONG": case "INTEGER4": case "INT4": case "MEDIUMINT":
                    return typeof(int);
                case "SHORT": case "SMALLINT": case "INTEGER2": case "INT2": return typeof(short);
                case "BYTE": case "TINYINT": case "INTEGER1": return typeof(byte);
                case "BIGINT": case "INT8": return typeof(long);
                case "BIT": case "YESNO": case "LOGICAL": case "LOGICAL1": case "BOOLEAN": case "BOOL": return typeof(bool);
                case "DATETIME": case "DATE": case "TIME": case "TIMESTAMP": case "SMALLDATETIME": return typeof(DateTime);
                case "CURRENCY": case "MONEY": case "SMALLMONEY": case "DECIMAL": case "NUMERIC": case "DEC": return typeof(decimal);
                case "DOUBLE": case "FLOAT": case "NUMBER": case "FLOAT8": case "IEEEDOUBLE": return typeof(double);
                case "SINGLE": case "REAL": case "FLOAT4": case "IEEESINGLE": return typeof(float);
                case "TEXT": case "VARCHAR": case "CHAR": case "CHARACTER": case "MEMO": case "LONGTEXT": case "NOTE": case "LONGCHAR":
                case "STRING": case "ALPHANUMERIC": case "NVARCHAR": case "NCHAR": case "NTEXT": case "CLOB":
                    return typeof(string);
                case "GUID": case "UNIQUEIDENTIFIER": return typeof(Guid);
                case "LONGBINARY": case "BINARY": case "VARBINARY": case "OLEOBJECT": case "IMAGE": case "BLOB": case "GENERAL":
                    return typeof(byte[]);
            }
            return null;
        }

        internal static object ToJet(object raw, Type t)
        {
            if (raw == null || raw is DBNull) return DBNull.Value;
            if (t == null) // no declared type: Jet gives Int32 for COUNT(*), @@IDENTITY and the like
                return raw is long && (long)raw >= int.MinValue && (long)raw <= int.MaxValue ? (object)(int)(long)raw : raw;
            if (t.IsInstanceOfType(raw)) return raw;
            try
            {
                var s = raw as string;
                if (t == typeof(string)) return raw is byte[] ? Encoding.UTF8.GetString((byte[])raw) : raw is DateTime ? Format((DateTime)raw) : Convert.ToString(raw, Inv);
                if (t == typeof(byte[])) return s != null ? Encoding.UTF8.GetBytes(s) : raw;
                if (t == typeof(DateTime))
                {
                    DateTime d;
                    if (s != null) return TryParseDate(s, out d) ? d : raw;
                    return DateTime.FromOADate(Convert.ToDouble(raw, Inv));
                }
                if (t == typeof(bool))
                {
                    if (s == null) return Convert.ToDouble(raw, Inv) != 0;
                    s = s.Trim();
                    return !(s == "" || s == "0" || s.Equals("false", OIC) || s.Equals("no", OIC) || s.Equals("off", OIC));
                }
                if (t == typeof(Guid)) return raw is byte[] && ((byte[])raw).Length == 16 ? new Guid((byte[])raw) : new Guid(raw.ToString());
                return Convert.ChangeType(raw, t, Inv);
            }
            catch (Exception) { return raw; }
        }
    }
}
