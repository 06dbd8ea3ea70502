// The SQL side of the SQL Server stand-in: T-SQL in, SQLite (Mono.Data.Sqlite) does the work.
// Databases: master (in memory), every DATA/NAME.mdf (a SQLite file), and the files attached with
// sp_attach_db (kept in DATA/attached.txt). Datetimes are stored as 'yyyy-MM-dd HH:mm:ss' text;
// columns declared datetime are normalised to that form by triggers, cast(.. as datetime) becomes
// mssql_dt(..), so comparisons and BETWEEN work on the text. Result columns take their TDS type
// from the declared type (bit, smallint, int, real, float, datetime, nvarchar ...). The triggers call
// mssql_dt, which only this program defines: write to the .mdf files through the stand-in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStub
{
    static class Engine
    {
        public class Ctx { public string Db; public SqliteConnection Conn; }

        public class Result
        {
            public string[] Cols; public char[] Kinds; public List<object[]> Rows; // a result set, or
            public int Count = -1; public int Cmd;                               // rows affected (-1: none)
            public int ErrNo; public string Message;                             // an error
            public string NewDb, OldDb;                                          // USE
        }

        class Tok
        {
            public char K; public string T; // K: w word, p @param, s 'string', q [name], n number, o other
            public Tok(char k, string t) { K = k; T = t; }
            public string L { get { return T.ToLowerInvariant(); } }
        }

        public static readonly object Missing = new object(); // a parameter sent without a value
        static readonly object Gate = new object();
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly Dictionary<string, string> attached = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        static string dataDir;
        const string Now = "(strftime('%Y-%m-%d %H:%M:%S','now','localtime'))";
        static string Registry { get { return Path.Combine(dataDir, "attached.txt"); } }

        public static void Init(string dir)
        {
            dataDir = Path.GetFullPath(dir);
            Directory.CreateDirectory(dataDir);
            SqliteFunction.RegisterFunction(typeof(DtFunction));
            if (File.Exists(Registry))
                foreach (var line in File.ReadAllLines(Registry))
                {
                    var kv = line.Split('\t');
                    if (kv.Length == 2) attached[kv[0]] = kv[1];
                }
        }

        // ---- databases ----
        static List<KeyValuePair<string, string>> All()
        {
            // master is an in-memory SQLite database opened separately for each connection.
            // Objects created in it are lost when that connection closes, whereas SQL Server's
            // master is one persistent database.
            var l = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("master", ":memory:") };
            foreach (var f in Directory.GetFiles(dataDir, "*.mdf").OrderBy(x => x, StringComparer.Ordinal))
                l.Add(new KeyValuePair<string, string>(Path.GetFileNameWithoutExtension(f), f));
            foreach (var kv in attached) l.Add(kv);
            return l.GroupBy(kv => kv.Key, StringComparer.OrdinalIgnoreCase).Select(g => g.First()).ToList();
        }

        static KeyValuePair<string, string> Find(string name)
        {
            lock (Gate) return All().FirstOrDefault(kv => string.Equals(kv.Key, name, StringComparison.OrdinalIgnoreCase));
        }

        public static bool Exists(string name) { return Find(name).Key != null; }

        public static void Use(Ctx c, string name)
        {
            var db = Find(name);
            Close(c);
            c.Conn = new SqliteConnection("Data Source=" + db.Value);
            c.Conn.Open();
            c.Db = db.Key;
            Raw(c, "PRAGMA busy_timeout=10000");
        }

        public static void Close(Ctx c)
        {
            if (c.Conn != null) c.Conn.Dispose();
            c.Conn = null;
        }

        public static string CreateDatabase(string name, string script)
        {
            if (Exists(name)) return "database " + name + " exists (" + Find(name).Value + "); left as it is";
            string file = Path.Combine(dataDir, name + ".mdf");
            File.WriteAllBytes(file, new byte[0]);
            var c = new Ctx();
            try
            {
                Use(c, name);
                foreach (var batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                    foreach (var r in Run(c, batch, new Dictionary<string, object>()))
                        if (r.Message != null) throw new Exception("schema: " + r.Message);
            }
            catch { Close(c); File.Delete(file); throw; }
            Close(c);
            return "created database " + name + " in " + file;
        }

        // ---- statements ----
        public static List<Result> Run(Ctx c, string sql, Dictionary<string, object> ps)
        {
            var results = new List<Result>();
            // Every statement from every connection runs under one global lock, so this stub
            // serialises all work that SQL Server would run concurrently.
            lock (Gate)
                foreach (var st in Split(Tokenize(sql)))
                {
                    Result r;
                    try { r = Exec(c, st, ps); }
                    catch (SqliteException e) { r = Error(e.Message); }
                    catch (Exception e) { r = new Result { ErrNo = 50000, Message = e.Message }; }
                    results.Add(r);
                    if (r.Message != null)
                    {
                        Console.WriteLine("error " + r.ErrNo + ": " + r.Message + "\n  in: " + Join(st, 0, st.Count));
                        // The batch stops at the first failing statement. SQL Server keeps running
                        // after statement-level errors such as a constraint violation.
                        break;
                    }
                }
            return results;
        }

        static Result Exec(Ctx c, List<Tok> t, Dictionary<string, object> ps)
        {
            string w0 = Word(t, 0);
            // All SET statements are ignored, including options like NOCOUNT or IDENTITY_INSERT
            // that SQL Server applies to the session.
            if (w0 == "set") return new Result(); // session options: nothing to do
            if (w0 == "use")
            {
                string name = Name(t[1]), old = c.Db;
                if (!Exists(name)) return Fail(911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
                Use(c, name);
                return new Result { NewDb = c.Db, OldDb = old };
            }
            if (w0 == "exec" || w0 == "execute") { t.RemoveAt(0); w0 = Word(t, 0); }
            if (w0 == "sp_attach_db") return Attach(t, ps);
            // Only sp_attach_db is implemented. Any other sp_ or xp_ procedure fails with 2812,
            // where SQL Server would run its system procedure.
            if (w0.StartsWith("sp_") || w0.StartsWith("xp_")) return Fail(2812, "Could not find stored procedure '" + w0 + "'.");
            if (w0 == "truncate" && Word(t, 1) == "table")
            {
                string table = Name(t[t.Count - 1]);
                Raw(c, "DELETE FROM [" + table + "]");
                try { Raw(c, "DELETE FROM sqlite_sequence WHERE name = '" + table.Replace("'", "''") + "' COLLATE NOCASE"); }
                catch (SqliteException) { } // no identity column anywhere yet
                return new Result();
            }
            Rewrite(t);
            if (w0 == "create" && Word(t, 1) == "table") return CreateTable(c, t);
            if (w0 == "delete" && Word(t, 1) != "from") t.Insert(1, new Tok('w', "from"));
            if (t.Any(x => Name(x).ToLowerInvariant() == "sysdatabases")) SysDatabases(c);
            using (var cmd = c.Conn.CreateCommand())
            {
                cmd.CommandText = Join(t, 0, t.Count);
                foreach (var p in t.Where(x => x.K == 'p').Select(x => x.T).Distinct())
                {
                    object v;
                    if (!ps.TryGetValue(p, out v)) return Fail(137, "Must declare the scalar variable \"" + p + "\".");
                    if (v == Missing) return Fail(8178, "The parameterized query expects the parameter '" + p + "', which was not supplied.");
                    cmd.Parameters.Add(new SqliteParameter(p, ToSqlite(v)));
                }
                if (w0 == "select" || w0 == "with" || w0 == "pragma" || w0 == "values")
                    using (var r = cmd.ExecuteReader()) return Read(r);
                int n = cmd.ExecuteNonQuery();
                int kind = w0 == "insert" ? 0xC3 : w0 == "delete" ? 0xC4 : w0 == "update" ? 0xC5 : 0;
                return new Result { Count = kind != 0 ? n : -1, Cmd = kind };
            }
        }

        static Result Read(SqliteDataReader r)
        {
            int n = r.FieldCount;
            var res = new Result { Cols = new string[n], Kinds = new char[n], Rows = new List<object[]>() };
            for (int i = 0; i < n; i++)
            {
                string name = r.GetName(i) ?? "";
                res.Cols[i] = name.IndexOfAny(new[] { '(', ' ' }) >= 0 ? "" : name; // unnamed expression
                res.Kinds[i] = KindOf(r.GetDataTypeName(i));
            }
            while (r.Read())
            {
                var row = new object[n];
                for (int i = 0; i < n; i++)
                {
                    try { row[i] = r.GetValue(i); }
                    catch { try { row[i] = r.GetString(i); } catch { row[i] = null; } }
                }
                res.Rows.Add(row);
            }
            for (int i = 0; i < n; i++)
                if (res.Kinds[i] == '?') res.Kinds[i] = Infer(res.Rows, i);
            return res;
        }

        // declared type -> TDS kind: b bit, 1/2/4/8 integers, r real, f float, d datetime, s nvarchar, x varbinary
        static char KindOf(string decl)
        {
            string d = (decl ?? "").ToLowerInvariant();
            if (d.IndexOf('(') >= 0) d = d.Substring(0, d.IndexOf('('));
            switch (d.Trim())
            {
                case "": return '?';
                case "bit": case "boolean": return 'b';
                case "tinyint": return '1';
                case "smallint": return '2';
                case "int": case "integer": return '4';
                case "bigint": return '8';
                case "real": return 'r';
                case "float": case "double": case "decimal": case "numeric": case "money": case "smallmoney": return 'f';
                case "datetime": case "smalldatetime": case "date": case "datetime2": return 'd';
                case "binary": case "varbinary": case "image": case "blob": return 'x';
                default: return 's';
            }
        }

        static char Infer(List<object[]> rows, int i)
        {
            char k = '?';
            foreach (var row in rows)
            {
                object v = row[i];
                if (v == null || v is DBNull) continue;
                char c = v is long ? ((long)v >= int.MinValue && (long)v <= int.MaxValue ? '4' : '8')
                    : v is int || v is short || v is byte ? '4' : v is double || v is float || v is decimal ? 'f'
                    : v is bool ? 'b' : v is DateTime ? 'd' : v is byte[] ? 'x' : 's';
                if (k == '?' || k == c) k = c;
                else if ("48f".IndexOf(k) >= 0 && "48f".IndexOf(c) >= 0) k = k == 'f' || c == 'f' ? 'f' : '8';
                else k = 's';
            }
            return k == '?' ? 's' : k;
        }

        /// <summary>A stored value as the CLR type the TDS writer wants for the kind; null for NULL.</summary>
        public static object Coerce(object v, char k)
        {
            if (v == null || v is DBNull) return null;
            try
            {
                switch (k)
                {
                    case 's':
                        if (v is string) return v;
                        if (v is DateTime) return Fmt((DateTime)v);
                        if (v is byte[]) return Encoding.UTF8.GetString((byte[])v);
                        if (v is double) return ((double)v).ToString("R", Inv);
                        if (v is float) return ((float)v).ToString("R", Inv);
                        return Convert.ToString(v, Inv);
                    case 'x': return v as byte[] ?? Encoding.UTF8.GetBytes(Convert.ToString(v, Inv));
                    case 'b':
                        if (v is bool) return v;
                        if (v is string) return ((string)v).Trim() == "1" || ((string)v).Trim().Equals("true", StringComparison.OrdinalIgnoreCase);
                        return Convert.ToDouble(v, Inv) != 0;
                    case 'r': return (float)Convert.ToDouble(v, Inv);
                    case 'f': return Convert.ToDouble(v, Inv);
                    case 'd':
                        DateTime d;
                        if (v is DateTime) return v;
                        return TryDt(Convert.ToString(v, Inv), out d) ? (object)d : null;
                    default:
                        return v is double || v is float ? (long)Math.Truncate(Convert.ToDouble(v)) : Convert.ToInt64(v, Inv);
                }
            }
            catch { return null; }
        }

        static object ToSqlite(object v)
        {
            if (v is bool) return (bool)v ? 1L : 0L;
            if (v is DateTime) return Fmt((DateTime)v);
            if (v is float) return (double)(float)v;
            if (v is byte || v is short || v is int) return Convert.ToInt64(v);
            return v;
        }

        static void Raw(Ctx c, string sql, params object[] args)
        {
            using (var cmd = c.Conn.CreateCommand())
            {
                cmd.CommandText = sql;
                for (int i = 0; i < args.Length; i++) cmd.Parameters.Add(new SqliteParameter("@a" + i, args[i]));
                cmd.ExecuteNonQuery();
            }
        }

        // ---- T-SQL -> SQLite ----
        static void Rewrite(List<Tok> t)
        {
            for (int i = 0; i + 2 < t.Count; i++) // db..name, db.dbo.name, dbo.name, sys.databases
            {
                if ((t[i].K != 'w' && t[i].K != 'q') || t[i + 1].T != ".") continue;
                string a = Name(t[i]).ToLowerInvariant();
                if (t[i + 2].T == ".") { t.RemoveRange(i, 3); i--; }
                else if (i + 3 < t.Count && Name(t[i + 2]).ToLowerInvariant() == "dbo" && t[i + 3].T == ".") { t.RemoveRange(i, 4); i--; }
                else if (a == "dbo") { t.RemoveRange(i, 2); i--; }
                else if (a == "sys" && t[i + 2].L == "databases") { t.RemoveRange(i, 2); t[i] = new Tok('w', "sysdatabases"); }
            }
            for (int i = 0; i < t.Count; i++)
            {
                string l = t[i].L;
                if (t[i].K == 'p')
                {
                    // changes() counts only rows changed by INSERT, UPDATE or DELETE. After a
                    // SELECT, SQL Server's @@ROWCOUNT gives the number of rows returned instead.
                    t[i] = l == "@@identity" ? new Tok('o', "last_insert_rowid()") : l == "@@rowcount" ? new Tok('o', "changes()") : new Tok('p', l);
                    continue;
                }
                if (t[i].K != 'w') continue;
                bool call = i + 1 < t.Count && t[i + 1].T == "(";
                // GETDATE() gives local time truncated to whole seconds, while SQL Server's
                // datetime keeps fractions of a second.
                if (call && l == "getdate" && i + 2 < t.Count && t[i + 2].T == ")") { t.RemoveRange(i + 1, 2); t[i] = new Tok('o', Now); }
                else if (call && l == "isnull") t[i] = new Tok('w', "ifnull");
                else if (call && l == "len") t[i] = new Tok('w', "length");
                else if (call && l == "cast")
                {
                    int e = Close(t, i + 1), asAt = -1;
                    for (int j = i + 2, d = 0; j < e; j++)
                    {
                        if (t[j].T == "(") d++;
                        else if (t[j].T == ")") d--;
                        else if (d == 0 && t[j].L == "as") asAt = j;
                    }
                    if (asAt > 0 && IsDate(Word(t, asAt + 1))) { t.RemoveRange(asAt, e - asAt); t[i] = new Tok('w', "mssql_dt"); }
                }
                else if (call && l == "convert" && IsDate(Word(t, i + 2)) && TopCommas(t, i + 1, Close(t, i + 1)).Count > 0)
                {
                    var commas = TopCommas(t, i + 1, Close(t, i + 1));
                    // The CONVERT style argument is dropped, so the text is parsed by TryDt's
                    // fixed formats rather than by the style as SQL Server does.
                    if (commas.Count > 1) t.RemoveRange(commas[1], Close(t, i + 1) - commas[1]); // style
                    t.RemoveRange(i + 2, commas[0] - i - 1);
                    t[i] = new Tok('w', "mssql_dt");
                }
                else if (l == "select")
                {
                    int j = i + 1;
                    if (Word(t, j) == "distinct" || Word(t, j) == "all") j++;
                    if (Word(t, j) != "top" || j + 1 >= t.Count) continue;
                    bool paren = t[j + 1].T == "(";
                    var n = t[paren ? j + 2 : j + 1];
                    t.RemoveRange(j, paren ? 4 : 2);
                    int end = t.Count;
                    for (int q = i + 1, d = 0; q < t.Count; q++)
                    {
                        if (t[q].T == "(") d++;
                        else if (t[q].T == ")" && d-- == 0) { end = q; break; }
                    }
                    t.InsertRange(end, new[] { new Tok('w', "limit"), n });
                }
            }
        }

        static Result CreateTable(Ctx c, List<Tok> t)
        {
            int open = t.FindIndex(x => x.T == "("), close = Close(t, open);
            string table = Name(t[open - 1]);
            var defs = new List<string>();
            var dates = new List<string>();
            bool identity = false;
            int from = open + 1;
            foreach (int comma in TopCommas(t, open, close).Concat(new[] { close }))
            {
                var d = t.GetRange(from, comma - from);
                from = comma + 1;
                if (d.Count == 0) continue;
                d.RemoveAll(x => x.L == "clustered" || x.L == "nonclustered" || x.L == "rowguidcol");
                string w = Word(d, 0);
                if (w == "constraint" || w == "primary" || w == "unique" || w == "foreign" || w == "check" || w == "index")
                {
                    if (!(identity && d.Any(x => x.L == "primary"))) defs.Add(Join(d, 0, d.Count));
                    continue;
                }
                string col = Name(d[0]), type = d.Count > 1 ? Name(d[1]).ToLowerInvariant() : "", args = "";
                int k = 2;
                if (k < d.Count && d[k].T == "(")
                {
                    int e = Close(d, k);
                    args = string.Concat(d.GetRange(k, e - k + 1).Select(x => x.T));
                    if (args.ToLowerInvariant().Contains("max")) args = "";
                    k = e + 1;
                }
                if (d.Any(x => x.L == "identity"))
                {
                    // Identity columns always become the SQLite rowid primary key, and any seed or
                    // increment is ignored. SQL Server honours IDENTITY(seed, increment) and does
                    // not require the column to be the key.
                    defs.Add("[" + col + "] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL");
                    identity = true;
                    continue;
                }
                int ci = d.FindIndex(x => x.L == "collate");
                // Declared collations are dropped. Text columns get NOCASE instead, whatever
                // collation SQL Server would have used.
                if (ci >= k) d.RemoveRange(ci, Math.Min(2, d.Count - ci));
                if (IsDate(type)) dates.Add(col);
                bool text = type.Contains("char") || type.Contains("text");
                defs.Add("[" + col + "] " + type + args + (text ? " COLLATE NOCASE " : " ") + Join(d, k, d.Count));
            }
            Raw(c, "CREATE TABLE [" + table + "] (" + string.Join(", ", defs) + ")");
            foreach (var col in dates) // keep datetime columns as comparable 'yyyy-MM-dd HH:mm:ss' text
            {
                string body = " ON [" + table + "] BEGIN SELECT RAISE(ABORT, 'Conversion failed when converting date and/or time from character string.')" +
                    " WHERE NEW.[" + col + "] IS NOT NULL AND mssql_dt(NEW.[" + col + "]) IS NULL; UPDATE [" + table + "] SET [" + col + "] = mssql_dt(NEW.[" +
                    col + "]) WHERE rowid = NEW.rowid; END";
                Raw(c, "CREATE TRIGGER [" + table + "_" + col + "_i] AFTER INSERT" + body);
                Raw(c, "CREATE TRIGGER [" + table + "_" + col + "_u] AFTER UPDATE OF [" + col + "]" + body);
            }
            return new Result();
        }

        static void SysDatabases(Ctx c)
        {
            Raw(c, "CREATE TEMP TABLE IF NOT EXISTS sysdatabases (name nvarchar(128) COLLATE NOCASE, dbid smallint, filename nvarchar(260))");
            Raw(c, "DELETE FROM temp.sysdatabases");
            int id = 0;
            foreach (var kv in All())
            {
                // No tempdb, model or msdb rows are listed, which SQL Server's sysdatabases would
                // hold at ids 2 to 4.
                id = id == 0 ? 1 : id == 1 ? 5 : id + 1; // master is 1, user databases start at 5
                Raw(c, "INSERT INTO temp.sysdatabases VALUES (@a0, @a1, @a2)", kv.Key, id, kv.Value == ":memory:" ? "" : kv.Value);
            }
        }

        static Result Attach(List<Tok> t, Dictionary<string, object> ps)
        {
            string db = null, file = null;
            int from = 1, pos = 0;
            foreach (int comma in TopCommas(t, 0, t.Count).Concat(new[] { t.Count }))
            {
                var a = t.GetRange(from, comma - from);
                from = comma + 1;
                if (a.Count == 0) continue;
                string key = a.Count >= 3 && a[0].K == 'p' && a[1].T == "=" ? a[0].L : null;
                var v = a[key != null ? 2 : 0];
                object val = v.K == 's' ? v.T.Substring(1, v.T.Length - 2).Replace("''", "'") : v.K == 'p' ? null : (object)Name(v);
                if (v.K == 'p' && (!ps.TryGetValue(v.L, out val) || val == Missing))
                    return Fail(137, "Must declare the scalar variable \"" + v.T + "\".");
                if (key == "@dbname" || (key == null && pos == 0)) db = Convert.ToString(val);
                else if (key == "@filename1" || (key == null && pos == 1)) file = Convert.ToString(val);
                pos++;
            }
            if (string.IsNullOrEmpty(db) || string.IsNullOrEmpty(file))
                return Fail(201, "Procedure or function 'sp_attach_db' expects parameter '" + (db == null ? "@dbname" : "@filename1") + "', which was not supplied.");
            if (Exists(db)) return Fail(1801, "Database '" + db + "' already exists. Choose a different database name.");
            string path = File.Exists(file) ? file : file.Replace('\\', '/');
            if (!File.Exists(path))
                return Fail(5120, "Unable to open the physical file \"" + file + "\". Operating system error 2: \"2(The system cannot find the file specified.)\".");
            path = Path.GetFullPath(path);
            if (All().Any(kv => kv.Value == path))
                return Fail(5120, "Unable to open the physical file \"" + file + "\". Operating system error 32: \"32(The process cannot access the file because it is being used by another process.)\".");
            var head = new byte[16];
            using (var f = File.OpenRead(path)) f.Read(head, 0, 16);
            // sp_attach_db here accepts only SQLite files, so a real SQL Server .mdf is rejected
            // with 5172.
            if (Encoding.ASCII.GetString(head) != "SQLite format 3\0")
                return Fail(5172, "The header for file '" + file + "' is not a valid database file header.");
            attached[db] = path;
            File.WriteAllLines(Registry, attached.Select(kv => kv.Key + "\t" + kv.Value).ToArray());
            Console.WriteLine("attached database " + db + " = " + path);
            return new Result();
        }

        static Result Fail(int no, string msg) { return new Result { ErrNo = no, Message = msg }; }

        static Result Error(string sqliteMessage)
        {
            string m = sqliteMessage.Split('\n').Last(l => l.Trim().Length > 0).Trim();
            Match x;
            if ((x = Regex.Match(m, @"no such table: (?:\w+\.)?(.+)")).Success) return Fail(208, "Invalid object name '" + x.Groups[1] + "'.");
            if ((x = Regex.Match(m, @"no such column: (.+)")).Success) return Fail(207, "Invalid column name '" + x.Groups[1] + "'.");
            if ((x = Regex.Match(m, @"near ""(.*)"": syntax error")).Success) return Fail(102, "Incorrect syntax near '" + x.Groups[1] + "'.");
            if ((x = Regex.Match(m, @"NOT NULL constraint failed: (\w+)\.(\w+)")).Success)
                return Fail(515, "Cannot insert the value NULL into column '" + x.Groups[2] + "', table '" + x.Groups[1] + "'; column does not allow nulls.");
            if ((x = Regex.Match(m, @"table (\S+) already exists")).Success) return Fail(2714, "There is already an object named '" + x.Groups[1] + "' in the database.");
            // Duplicates in unique indexes also map to 2627, where SQL Server reports 2601.
            if (m.Contains("UNIQUE constraint failed")) return Fail(2627, "Violation of PRIMARY KEY or UNIQUE constraint: " + m);
            if (m.StartsWith("Conversion failed")) return Fail(241, m);
            if (m.Contains("syntax error") || m.Contains("incomplete input")) return Fail(102, "Incorrect syntax: " + m);
            return Fail(50000, m);
        }

        // ---- tokens ----
        static List<Tok> Tokenize(string s)
        {
            var t = new List<Tok>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                int st = i;
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2); i = e < 0 ? n : e + 2; continue; }
                if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { st = ++i; c = '\''; } // N'..': the same string
                if (c == '\'' || c == '[' || c == '"')
                {
                    char end = c == '[' ? ']' : c;
                    for (i++; i < n; i++)
                        if (s[i] == end) { if (i + 1 < n && s[i + 1] == end) i++; else break; }
                    i = Math.Min(i + 1, n);
                    string body = s.Substring(st, i - st);
                    if (c == '"') body = "[" + body.Trim('"').Replace("\"\"", "\"") + "]";
                    t.Add(new Tok(c == '\'' ? 's' : 'q', body));
                    continue;
                }
                if (c == '@') { for (i++; i < n && (Wc(s[i]) || s[i] == '@'); i++) { } t.Add(new Tok('p', s.Substring(st, i - st))); continue; }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    for (; i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '.'); i++)
                        if ((s[i] == 'e' || s[i] == 'E') && i + 1 < n && (s[i + 1] == '-' || s[i + 1] == '+')) i++;
                    t.Add(new Tok('n', s.Substring(st, i - st)));
                    continue;
                }
                if (char.IsLetter(c) || c == '_' || c == '#') { for (; i < n && Wc(s[i]); i++) { } t.Add(new Tok('w', s.Substring(st, i - st))); continue; }
                string two = i + 1 < n ? s.Substring(i, 2) : "";
                if (two == ">=" || two == "<=" || two == "<>" || two == "!=" || two == "||") { t.Add(new Tok('o', two)); i += 2; continue; }
                t.Add(new Tok('o', c.ToString()));
                i++;
            }
            return t;
        }

        static bool Wc(char c) { return char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$'; }

        static List<List<Tok>> Split(List<Tok> t)
        {
            var list = new List<List<Tok>>();
            var cur = new List<Tok>();
            int depth = 0;
            foreach (var x in t)
            {
                if (x.T == "(") depth++;
                if (x.T == ")") depth--;
                if (x.T == ";" && depth <= 0) { if (cur.Count > 0) list.Add(cur); cur = new List<Tok>(); }
                else cur.Add(x);
            }
            if (cur.Count > 0) list.Add(cur);
            return list;
        }

        static int Close(List<Tok> t, int open)
        {
            for (int i = open, d = 0; i < t.Count; i++)
            {
                if (t[i].T == "(") d++;
                else if (t[i].T == ")" && --d == 0) return i;
            }
            return t.Count;
        }

        static List<int> TopCommas(List<Tok> t, int open, int close)
        {
            var l = new List<int>();
            for (int i = open + 1, d = 0; i < close; i++)
            {
                if (t[i].T == "(") d++;
                else if (t[i].T == ")") d--;
                else if (t[i].T == "," && d == 0) l.Add(i);
            }
            return l;
        }

        static string Word(List<Tok> t, int i) { return i < t.Count && t[i].K == 'w' ? t[i].L : ""; }
        static string Name(Tok x) { return x.K == 'q' ? x.T.Substring(1, x.T.Length - 2).Replace("]]", "]") : x.T; }
        static bool IsDate(string type) { return type == "datetime" || type == "smalldatetime" || type == "date" || type == "datetime2"; }
        static string Join(List<Tok> t, int from, int to) { return string.Join(" ", t.Skip(from).Take(to - from).Select(x => x.T)); }
        static string Fmt(DateTime d) { return d.ToString("yyyy-MM-dd HH:mm:ss", Inv); }

        public static bool TryDt(string s, out DateTime d)
        {
            s = (s ?? "").Trim();
            d = new DateTime(1900, 1, 1);
            if (s.Length == 0) return true; // SQL Server reads '' as 1900-01-01
            string[] f = { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd'T'HH:mm:ss.FFFFFFF", "yyyy-MM-dd", "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyy-MM-dd HH:mm" };
            return DateTime.TryParseExact(s, f, Inv, DateTimeStyles.None, out d) || DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)
                || DateTime.TryParse(s, Inv, DateTimeStyles.None, out d) || DateTime.TryParse(s, CultureInfo.GetCultureInfo("zh-CN"), DateTimeStyles.None, out d);
        }

        [SqliteFunction(Name = "mssql_dt", Arguments = 1, FuncType = FunctionType.Scalar)]
        class DtFunction : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                object v = a[0];
                DateTime d;
                if (v == null || v is DBNull) return null;
                if (v is long || v is double) return Fmt(new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v)));
                return TryDt(Convert.ToString(v, Inv), out d) ? Fmt(d) : null;
            }
        }
    }
}
