// SqlServerStub: a stand-in for Microsoft SQL Server, used because SQL Server can't be had on this
// machine (Debian + Mono). It listens on 127.0.0.1, speaks the part of TDS 7.4 that Mono's
// System.Data.SqlClient uses (PRELOGIN without encryption, LOGIN7 with a SQL login, SQL batches,
// RPC sp_executesql, ATTENTION, the pooled-connection reset flag) and hands the SQL to SQLite
// (Mono.Data.Sqlite). Each database is one SQLite file DATA/NAME.mdf; master always exists.
// Engine.cs translates the T-SQL the program sends (TOP, cast(.. as datetime), truncate,
// sysdatabases, sp_attach_db, IDENTITY, ...) into SQLite.
//
// Build:  dotnet build stubs/SqlServer/SqlServerStub.csproj
// Start:  mono stubs/SqlServer/bin/Debug/net48/SqlServerStub.exe --port 14330 --data /tmp/sqldata
//              --user sa --password secret [--create ZenmeFen --schema 010_ZenmeFen/DB/ZenmeFen.sql]
//         --create makes DATA/ZenmeFen.mdf from the T-SQL script unless that file already exists.
//         It prints "listening on 127.0.0.1:PORT" once it accepts connections.
// Connect: "Data Source=127.0.0.1,14330;Initial Catalog=ZenmeFen;User ID=sa;Password=secret"
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStub
{
    /// <summary>
    /// Accepts TCP connections on loopback only and serves each one on its own background thread;
    /// unlike SQL Server, this stub never negotiates encryption, has no transactions, and hands all
    /// SQL to a SQLite-backed Engine. Each Session reads TDS messages, answers PRELOGIN, checks
    /// LOGIN7 against the single user and password given on the command line, then turns batches
    /// and RPC calls into Engine.Run calls and writes the results back as tokens. The Engine's data
    /// directory must be initialised before the listener starts, and with --create the database
    /// file is built first.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            var opt = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i + 1 < args.Length; i += 2) opt[args[i].TrimStart('-')] = args[i + 1];
            string port, data, user, pwd;
            if (!opt.TryGetValue("port", out port) || !opt.TryGetValue("data", out data) ||
                !opt.TryGetValue("user", out user) || !opt.TryGetValue("password", out pwd))
            {
                Console.Error.WriteLine("usage: SqlServerStub.exe --port N --data DIR --user NAME --password PWD [--create DB --schema FILE.sql]");
                return 2;
            }
            Engine.Init(data);
            string create, schema;
            if (opt.TryGetValue("create", out create))
            {
                if (!opt.TryGetValue("schema", out schema)) { Console.Error.WriteLine("--create needs --schema"); return 2; }
                Console.WriteLine(Engine.CreateDatabase(create, File.ReadAllText(schema)));
            }
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(port));
            try { listener.Start(); }
            catch (SocketException e) { Console.Error.WriteLine("cannot listen on 127.0.0.1:" + port + ": " + e.Message); return 1; }
            Console.WriteLine("listening on 127.0.0.1:" + port);
            int spid = 50;
            while (true)
            {
                TcpClient c = listener.AcceptTcpClient();
                var s = new Session(c, user, pwd, ++spid);
                new Thread(s.Run) { IsBackground = true }.Start();
            }
        }
    }

    /// <summary>One client connection: TDS framing, login, and turning results into tokens.</summary>
    class Session
    {
        readonly TcpClient tcp; readonly Stream net; readonly string user, pwd; readonly int spid;
        int packetSize = 4096; byte packetId;
        readonly Engine.Ctx ctx = new Engine.Ctx();
        string loginDb;
        // Collation Chinese_PRC_CI_AS (LCID 0x0804, ignore case/kana/width): varchar parameters
        // arrive in its code page (936).
        static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
        static readonly Encoding Ansi = Encoding.GetEncoding(936);

        public Session(TcpClient c, string u, string p, int id) { tcp = c; net = c.GetStream(); user = u; pwd = p; spid = id; }

        public void Run()
        {
            try
            {
                int type, status;
                byte[] msg;
                while ((msg = Read(out type, out status)) != null)
                {
                    // A transaction manager request (type 14), which SqlClient sends for
                    // BeginTransaction, ends up in the final error branch here, whereas SQL Server
                    // would carry out the transaction request.
                    if (type == 18) PreLogin();
                    else if (type == 16) { if (!Login(msg)) break; }
                    else if (ctx.Conn == null) break;
                    else if (type == 1 || type == 3) Request(msg, type == 3, (status & 0x18) != 0);
                    else if (type == 6) Send(Done(0xFD, 0x20, 0, 0)); // attention: acknowledge
                    else Send(Fail(0xFD, 0, "The stand-in does not handle TDS message type " + type + " (transactions are not supported)."));
                }
            }
            catch (IOException) { }
            catch (Exception e) { Console.Error.WriteLine(e); }
            finally { Engine.Close(ctx); tcp.Close(); }
        }

        // ---- framing ----
        byte[] Read(out int type, out int status)
        {
            type = status = 0;
            var all = new MemoryStream();
            var h = new byte[8];
            for (bool first = true; ; first = false)
            {
                if (!Fill(h, 8)) return null;
                int len = (h[2] << 8) | h[3];
                var body = new byte[len - 8];
                if (!Fill(body, body.Length)) return null;
                all.Write(body, 0, body.Length);
                if (first) { type = h[0]; status = h[1]; }
                if ((h[1] & 1) != 0) return all.ToArray();
            }
        }

        bool Fill(byte[] b, int n)
        {
            for (int got = 0; got < n;)
            {
                int r = net.Read(b, got, n - got);
                if (r <= 0) return false;
                got += r;
            }
            return true;
        }

        void Send(byte[] data)
        {
            int max = packetSize - 8, off = 0;
            do
            {
                int n = Math.Min(max, data.Length - off);
                var p = new byte[n + 8];
                p[0] = 4; p[1] = (byte)(off + n >= data.Length ? 1 : 0);
                p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
                p[4] = (byte)(spid >> 8); p[5] = (byte)spid; p[6] = ++packetId;
                Buffer.BlockCopy(data, off, p, 8, n);
                net.Write(p, 0, p.Length);
                off += n;
            } while (off < data.Length);
            net.Flush();
        }

        // ---- pre-login and login ----
        void PreLogin()
        {
            // VERSION 11.0.2100, ENCRYPTION = 2 (not supported), INSTOPT = 0, THREADID (none), MARS = 0
            byte[][] vals = { new byte[] { 11, 0, 0x08, 0x34, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            // ENCRYPTION is answered with 2 (not supported), so the login and all later traffic
            // stay unencrypted, whereas SQL Server would offer TLS at least for the login packet.
            byte[] ids = { 0, 1, 2, 3, 4 };
            var o = new MemoryStream();
            int off = ids.Length * 5 + 1;
            for (int i = 0; i < ids.Length; i++)
            {
                o.WriteByte(ids[i]); o.WriteByte((byte)(off >> 8)); o.WriteByte((byte)off);
                o.WriteByte(0); o.WriteByte((byte)vals[i].Length); off += vals[i].Length;
            }
            o.WriteByte(0xFF);
            foreach (var v in vals) o.Write(v, 0, v.Length);
            Send(o.ToArray());
        }

        bool Login(byte[] m)
        {
            Func<int, string> str = at => Encoding.Unicode.GetString(m, U16(m, at), U16(m, at + 2) * 2);
            string u = str(40), db = str(68);
            var pb = new byte[U16(m, 46) * 2];
            for (int i = 0; i < pb.Length; i++)
            {
                int b = m[U16(m, 44) + i] ^ 0xA5;
                pb[i] = (byte)(((b << 4) & 0xF0) | (b >> 4));
            }
            string p = Encoding.Unicode.GetString(pb);
            int requested = BitConverter.ToInt32(m, 8);
            if (db.Length == 0) db = "master";
            var o = new MemoryStream();
            if (!string.Equals(u, user, StringComparison.OrdinalIgnoreCase) || p != pwd)
                Error(o, 18456, 14, "Login failed for user '" + u + "'.");
            else if (!Engine.Exists(db))
            {
                Error(o, 4060, 11, "Cannot open database \"" + db + "\" requested by the login. The login failed.");
                Error(o, 18456, 14, "Login failed for user '" + u + "'.");
            }
            if (o.Length > 0)
            {
                Console.WriteLine("login refused: user '" + u + "', database '" + db + "'");
                o.Write(Done(0xFD, 2, 0, 0), 0, 13);
                Send(o.ToArray());
                return false;
            }
            Engine.Use(ctx, db);
            loginDb = ctx.Db;
            int size = requested >= 512 && requested <= 32767 ? requested : 4096;
            EnvChange(o, 1, ctx.Db, "master");
            EnvChange(o, 7, Collation, new byte[0]);
            EnvChange(o, 2, "us_english", "");
            var ack = new MemoryStream();
            ack.WriteByte(1); ack.Write(new byte[] { 0x74, 0, 0, 4 }, 0, 4);
            BVarChar(ack, "Microsoft SQL Server");
            ack.Write(new byte[] { 11, 0, 0x08, 0x34 }, 0, 4);
            o.WriteByte(0xAD); W16(o, (int)ack.Length); ack.WriteTo(o);
            EnvChange(o, 4, size.ToString(CultureInfo.InvariantCulture), "4096");
            o.Write(Done(0xFD, 0, 0, 0), 0, 13);
            Send(o.ToArray());
            packetSize = size;
            return true;
        }

        // ---- requests ----
        void Request(byte[] m, bool rpc, bool reset)
        {
            var o = new MemoryStream();
            if (reset)
            {
                // On the reset flag only the current database is restored to the login database,
                // while SQL Server's connection reset also drops temporary tables, SET options and
                // open transactions.
                o.Write(new byte[] { 0xE3, 3, 0, 18, 0, 0 }, 0, 6); // reset-connection acknowledgement
                if (!string.Equals(ctx.Db, loginDb, StringComparison.OrdinalIgnoreCase)) Engine.Use(ctx, loginDb);
            }
            int pos = 0;
            int headers = BitConverter.ToInt32(m, 0);
            if (headers >= 4 && headers <= m.Length) pos = headers; // ALL_HEADERS (TDS 7.2+)
            List<Engine.Result> results;
            if (!rpc)
                results = Engine.Run(ctx, Encoding.Unicode.GetString(m, pos, m.Length - pos), new Dictionary<string, object>());
            else
            {
                string err = null, sql = null;
                var ps = new Dictionary<string, object>();
                try { sql = ParseRpc(m, pos, ps); } catch (Exception e) { err = e.Message; }
                results = err != null ? new List<Engine.Result> { new Engine.Result { ErrNo = 8180, Message = err } }
                                      : Engine.Run(ctx, sql, ps);
            }
            for (int i = 0; i < results.Count; i++)
            {
                var r = results[i];
                int more = rpc || i < results.Count - 1 ? 1 : 0;
                byte tok = (byte)(rpc ? 0xFF : 0xFD);
                if (r.Message != null)
                {
                    Error(o, r.ErrNo, 16, r.Message);
                    o.Write(Done(tok, 2 | more, r.Cmd, 0), 0, 13);
                    continue;
                }
                if (r.NewDb != null) EnvChange(o, 1, r.NewDb, r.OldDb);
                if (r.Cols != null) WriteRows(o, r);
                int count = r.Cols != null ? r.Rows.Count : r.Count;
                o.Write(Done(tok, more | (count >= 0 ? 0x10 : 0), r.Cols != null ? 0xC1 : r.Cmd, Math.Max(count, 0)), 0, 13);
            }
            if (rpc)
            {
                // The return status is always 0 and no RETURNVALUE tokens are sent, so output
                // parameters come back without the values SQL Server would return.
                o.WriteByte(0x79); o.Write(BitConverter.GetBytes(0), 0, 4);
                o.Write(Done(0xFE, 0, 0xE0, 0), 0, 13);
            }
            else if (results.Count == 0) o.Write(Done(0xFD, 0, 0, 0), 0, 13);
            Send(o.ToArray());
        }

        /// <summary>Reads one RPC call; returns the SQL text and fills the parameters (lower-case names).</summary>
        string ParseRpc(byte[] m, int p, Dictionary<string, object> ps)
        {
            string proc;
            int nameLen = U16(m, p); p += 2;
            // Of the special procedure ids only 10 (sp_executesql) is recognised; SQL Server also
            // serves the others, such as sp_prepare and sp_execute, but here they fail later in
            // ParseRpc.
            if (nameLen == 0xFFFF) { int id = U16(m, p); p += 2; proc = id == 10 ? "sp_executesql" : "#" + id; }
            else { proc = Encoding.Unicode.GetString(m, p, nameLen * 2); p += nameLen * 2; }
            p += 2; // option flags
            bool exec = proc == "sp_executesql";
            var plain = new List<string>();
            string sql = null;
            for (int idx = 0; p < m.Length && m[p] != 0x80 && m[p] != 0xFF; idx++)
            {
                int n = m[p++];
                string name = Encoding.Unicode.GetString(m, p, n * 2).ToLowerInvariant(); p += n * 2;
                int flags = m[p++];
                object v = ReadValue(m, ref p);
                if (exec && idx == 0) { sql = v as string ?? ""; continue; }
                if (exec && idx == 1) continue; // @params: the declarations; the values carry their own types
                if (name.Length == 0) name = "@p" + idx;
                else if (name[0] != '@') name = "@" + name;
                ps[name] = (flags & 2) != 0 ? Engine.Missing : v; // flag 2: sent as "default", i.e. no value
                plain.Add(name);
            }
            if (proc == "sp_executesql") return sql ?? "";
            if (proc.StartsWith("#")) throw new Exception("RPC procedure id " + proc.Substring(1) + " is not supported by the stand-in.");
            var call = new StringBuilder("exec " + proc);
            for (int i = 0; i < plain.Count; i++) call.Append(i == 0 ? " " : ", ").Append(plain[i]).Append('=').Append(plain[i]);
            return call.ToString();
        }

        object ReadValue(byte[] m, ref int p)
        {
            int t = m[p++];
            int len;
            switch (t)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6F: // INTN BITN FLTN DATETIMN
                    p++; len = m[p++];
                    p += len;
                    return len == 0 ? DBNull.Value : Fixed(t, m, p - len, len);
                case 0x6A: case 0x6C: // DECIMALN NUMERICN
                {
                    p++; p++; int scale = m[p++]; len = m[p++];
                    if (len == 0) return DBNull.Value;
                    var mag = new byte[17]; Buffer.BlockCopy(m, p + 1, mag, 0, len - 1);
                    decimal d = new decimal(BitConverter.ToInt32(mag, 0), BitConverter.ToInt32(mag, 4), BitConverter.ToInt32(mag, 8), m[p] == 0, (byte)scale);
                    p += len;
                    // Decimal and numeric parameters are turned into double, so values beyond
                    // double precision lose digits that SQL Server would keep exactly.
                    return (double)d;
                }
                case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD: // (N)(VAR)CHAR, (VAR)BINARY
                {
                    int max = U16(m, p); p += 2;
                    if (t != 0xA5 && t != 0xAD) p += 5;
                    byte[] b;
                    if (max == 0xFFFF) b = Plp(m, ref p);
                    else { len = U16(m, p); p += 2; b = len == 0xFFFF ? null : Sub(m, p, len); if (b != null) p += len; }
                    return b == null ? (object)DBNull.Value : t == 0xE7 || t == 0xEF ? Encoding.Unicode.GetString(b)
                         : t == 0xA5 || t == 0xAD ? (object)b : Ansi.GetString(b);
                }
            }
            throw new Exception("Parameter type 0x" + t.ToString("X2") + " is not supported by the stand-in.");
        }

        static object Fixed(int t, byte[] m, int at, int len)
        {
            if (t == 0x6D) return len == 4 ? BitConverter.ToSingle(m, at) : BitConverter.ToDouble(m, at);
            if (t == 0x68) return m[at] != 0;
            if (t == 0x6F)
                return len == 4 ? new DateTime(1900, 1, 1).AddDays(U16(m, at)).AddMinutes(U16(m, at + 2))
                    : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(m, at)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(m, at + 4) * 10 / 3.0));
            return len == 1 ? m[at] : len == 2 ? BitConverter.ToInt16(m, at) : len == 4 ? BitConverter.ToInt32(m, at) : (object)BitConverter.ToInt64(m, at);
        }

        static byte[] Plp(byte[] m, ref int p)
        {
            ulong total = BitConverter.ToUInt64(m, p); p += 8;
            if (total == ulong.MaxValue) return null;
            var o = new MemoryStream();
            for (int n; (n = BitConverter.ToInt32(m, p)) != 0; p += n) { p += 4; o.Write(m, p, n); }
            p += 4;
            return o.ToArray();
        }

        // ---- result tokens ----
        static void WriteRows(MemoryStream o, Engine.Result r)
        {
            o.WriteByte(0x81); W16(o, r.Cols.Length);
            for (int i = 0; i < r.Cols.Length; i++)
            {
                o.Write(new byte[] { 0, 0, 0, 0, 1, 0 }, 0, 6); // user type, flags = nullable
                char k = r.Kinds[i];
                switch (k)
                {
                    case 's': o.WriteByte(0xE7); W16(o, 8000); o.Write(Collation, 0, 5); break;
                    case 'x': o.WriteByte(0xA5); W16(o, 8000); break;
                    case 'b': o.WriteByte(0x68); o.WriteByte(1); break;
                    case 'd': o.WriteByte(0x6F); o.WriteByte(8); break;
                    case 'r': o.WriteByte(0x6D); o.WriteByte(4); break;
                    case 'f': o.WriteByte(0x6D); o.WriteByte(8); break;
                    default: o.WriteByte(0x26); o.WriteByte((byte)(k - '0')); break; // '1','2','4','8'
                }
                BVarChar(o, r.Cols[i]);
            }
            foreach (object[] row in r.Rows)
            {
                o.WriteByte(0xD1);
                for (int i = 0; i < row.Length; i++)
                {
                    object v = Engine.Coerce(row[i], r.Kinds[i]);
                    char k = r.Kinds[i];
                    if (k == 's' || k == 'x')
                    {
                        if (v == null) { W16(o, 0xFFFF); continue; }
                        byte[] b = k == 's' ? Encoding.Unicode.GetBytes((string)v) : (byte[])v;
                        // Strings and binaries are always declared as nvarchar(8000) or
                        // varbinary(8000) and cut to 8000 bytes, so an nvarchar value keeps at
                        // most 4000 characters, unlike SQL Server, which sends max-sized values in
                        // full.
                        int n = Math.Min(b.Length, 8000);
                        W16(o, n); o.Write(b, 0, n);
                        continue;
                    }
                    if (v == null) { o.WriteByte(0); continue; }
                    byte[] d;
                    if (k == 'b') d = new[] { (byte)((bool)v ? 1 : 0) };
                    else if (k == 'r') d = BitConverter.GetBytes((float)v);
                    else if (k == 'f') d = BitConverter.GetBytes((double)v);
                    else if (k == 'd')
                    {
                        var t = (DateTime)v;
                        d = new byte[8];
                        BitConverter.GetBytes((int)(t.Date - new DateTime(1900, 1, 1)).TotalDays).CopyTo(d, 0);
                        BitConverter.GetBytes((uint)((long)t.TimeOfDay.TotalMilliseconds * 3 / 10)).CopyTo(d, 4);
                    }
                    else
                    {
                        long l = (long)v;
                        d = k == '1' ? new[] { (byte)l } : k == '2' ? BitConverter.GetBytes((short)l) : k == '4' ? BitConverter.GetBytes((int)l) : BitConverter.GetBytes(l);
                    }
                    o.WriteByte((byte)d.Length); o.Write(d, 0, d.Length);
                }
            }
        }

        static byte[] Done(byte token, int status, int cmd, long count)
        {
            var d = new byte[13];
            d[0] = token; d[1] = (byte)status; d[2] = (byte)(status >> 8); d[3] = (byte)cmd; d[4] = (byte)(cmd >> 8);
            BitConverter.GetBytes(count).CopyTo(d, 5);
            return d;
        }

        static byte[] Fail(byte token, int no, string msg)
        {
            var o = new MemoryStream();
            Error(o, no, 16, msg);
            o.Write(Done(token, 2, 0, 0), 0, 13);
            return o.ToArray();
        }

        static void Error(MemoryStream o, int number, int cls, string msg)
        {
            var e = new MemoryStream();
            e.Write(BitConverter.GetBytes(number), 0, 4); e.WriteByte(1); e.WriteByte((byte)cls);
            if (msg.Length > 4000) msg = msg.Substring(0, 4000);
            W16(e, msg.Length); var b = Encoding.Unicode.GetBytes(msg); e.Write(b, 0, b.Length);
            // The server name is always "SQLSTUB" and the line number always 1, unlike SQL Server,
            // which reports its own instance name and the failing line.
            BVarChar(e, "SQLSTUB"); BVarChar(e, ""); e.Write(BitConverter.GetBytes(1), 0, 4);
            o.WriteByte(0xAA); W16(o, (int)e.Length); e.WriteTo(o);
        }

        static void EnvChange(MemoryStream o, int type, string now, string old)
        {
            var e = new MemoryStream();
            e.WriteByte((byte)type); BVarChar(e, now); BVarChar(e, old ?? "");
            o.WriteByte(0xE3); W16(o, (int)e.Length); e.WriteTo(o);
        }

        static void EnvChange(MemoryStream o, int type, byte[] now, byte[] old)
        {
            o.WriteByte(0xE3); W16(o, 3 + now.Length + old.Length); o.WriteByte((byte)type);
            o.WriteByte((byte)now.Length); o.Write(now, 0, now.Length);
            o.WriteByte((byte)old.Length); o.Write(old, 0, old.Length);
        }

        static void BVarChar(Stream o, string s)
        {
            if (s.Length > 255) s = s.Substring(0, 255);
            o.WriteByte((byte)s.Length); var b = Encoding.Unicode.GetBytes(s); o.Write(b, 0, b.Length);
        }

        static void W16(Stream o, int v) { o.WriteByte((byte)v); o.WriteByte((byte)(v >> 8)); }
        static int U16(byte[] m, int at) { return m[at] | (m[at + 1] << 8); }
        static byte[] Sub(byte[] m, int at, int n) { var b = new byte[n]; Buffer.BlockCopy(m, at, b, 0, n); return b; }
    }
}
