// Stand-in for SQL Server, for this project's tests and tries on machines without SQL Server.
//
// A TDS 7.4 listener on 127.0.0.1 that hands every statement it is sent to PostgreSQL through
// Npgsql and answers with tokens typed from the PostgreSQL result; it holds no data and no canned
// answers of its own. It understands what Mono's System.Data.SqlClient (the corefx one) and the
// program's own SQL send: PRELOGIN (no encryption), LOGIN7 (any user and password), SQL batches,
// RPC sp_executesql with typed parameters, the SET FMTONLY / SET NO_BROWSETABLE pair that
// SqlCommandBuilder uses to ask for key columns (answered with TABNAME/COLINFO from PostgreSQL's
// catalog), and the few T-SQL constructs listed in Translate().
//
// Usage: SqlServerStandIn [port=14330] [pg connection string, or env DRANEVAN_PG]
//                         [schema.sql, run when the database has no tables]
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Npgsql;
using NpgsqlTypes;

/// <summary>
/// Listens on the loopback port and gives each accepted connection its own background thread
/// running a Session. The Session reads TDS messages, translates each statement through SqlText,
/// runs it on its own Npgsql connection and writes the PostgreSQL result back as TDS tokens through
/// TokenWriter. Before listening, PrepareDatabase defines getdate() and, only when the public
/// schema holds no tables, runs the schema file statement by statement in one transaction. PgConn
/// is set once in Main and read by every session. The FMTONLY and browse flags belong to each
/// session and are cleared when a packet asks for a connection reset.
/// </summary>
static class Program
{
    public static string PgConn;
    public static bool Trace = Environment.GetEnvironmentVariable("DRANEVAN_TDS_TRACE") == "1";

    static int Main(string[] args)
    {
        int port = args.Length > 0 && args[0] != "" ? int.Parse(args[0]) : 14330;
        PgConn = args.Length > 1 && args[1] != "" ? args[1]
            : Environment.GetEnvironmentVariable("DRANEVAN_PG")
              ?? "Host=127.0.0.1;Port=55432;Username=postgres;Database=dranevan";
        string schema = args.Length > 2 && args[2] != "" ? args[2]
            : Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "..", "001_dranevan", "db", "schema.sql");
        try { PrepareDatabase(Path.GetFullPath(schema)); }
        catch (Exception e) { Console.Error.WriteLine("schema: " + e.Message); return 1; }

        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, PostgreSQL: {PgConn}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
        }
    }

    // Compatibility functions, then the project's schema when the database holds no table yet.
    static void PrepareDatabase(string schemaPath)
    {
        using var c = new NpgsqlConnection(PgConn);
        c.Open();
        // getdate() for column defaults; whole seconds, so that a value read back as a TDS
        // datetime (1/300 s) compares equal when SqlCommandBuilder sends it back.
        new NpgsqlCommand("create or replace function getdate() returns timestamp language sql as 'select localtimestamp(0)'", c).ExecuteNonQuery();
        long tables = (long)new NpgsqlCommand("select count(*) from pg_tables where schemaname = 'public'", c).ExecuteScalar();
        if (tables > 0) return;
        if (!File.Exists(schemaPath)) { Console.WriteLine("no tables and no schema file at " + schemaPath); return; }
        using var tx = c.BeginTransaction();
        int n = 0;
        foreach (var stmt in SqlText.Split(File.ReadAllText(schemaPath)))
        {
            if (Regex.IsMatch(stmt, @"^\s*go\s*$", RegexOptions.IgnoreCase)) continue;
            new NpgsqlCommand(SqlText.TranslateDdl(SqlText.Translate(stmt, null, out _)), c, tx).ExecuteNonQuery();
            n++;
        }
        tx.Commit();
        Console.WriteLine($"ran {schemaPath}: {n} statements");
    }
}

// T-SQL text handling: statement splitting and the translation to PostgreSQL.
static class SqlText
{
    static readonly Regex SetOption = new Regex(@"\GSET\s+(FMTONLY|NO_BROWSETABLE)\b", RegexOptions.IgnoreCase);

    // Index just past a quoted run starting at i ('..', "..", [..]; the closing char doubled escapes it).
    static int SkipQuoted(string s, int i)
    {
        char close = s[i] == '[' ? ']' : s[i];
        for (int j = i + 1; j < s.Length; j++)
            if (s[j] == close) { if (j + 1 < s.Length && s[j + 1] == close) j++; else return j + 1; }
        return s.Length;
    }

    // Index just past a comment starting at i, or i when none starts there.
    static int SkipComment(string s, int i)
    {
        if (i + 1 < s.Length && s[i] == '-' && s[i + 1] == '-') { int e = s.IndexOf('\n', i); return e < 0 ? s.Length : e + 1; }
        if (i + 1 < s.Length && s[i] == '/' && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal); return e < 0 ? s.Length : e + 2; }
        return i;
    }

    public static string StripLeadingComments(string s)
    {
        int i = 0;
        while (true)
        {
            while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
            int k = SkipComment(s, i);
            if (k == i) return s.Substring(i);
            i = k;
        }
    }

    static bool IsWord(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '#' || c == '$';

    // Splits a batch into statements at ';' and before each SET FMTONLY / SET NO_BROWSETABLE,
    // which SqlClient appends to the command text without a separator.
    public static List<string> Split(string sql)
    {
        var list = new List<string>();
        int start = 0;
        for (int i = 0; i < sql.Length;)
        {
            char c = sql[i];
            if (c == '\'' || c == '"' || c == '[') { i = SkipQuoted(sql, i); continue; }
            int k = SkipComment(sql, i);
            if (k != i) { i = k; continue; }
            if (c == ';') { list.Add(sql.Substring(start, i - start)); start = ++i; continue; }
            if ((c == 'S' || c == 's') && i > start && !IsWord(sql[i - 1]) && SetOption.IsMatch(sql, i))
            { list.Add(sql.Substring(start, i - start)); start = i; }
            i++;
        }
        list.Add(sql.Substring(start));
        return list.Where(st => Regex.Replace(st, @"--[^\n]*|/\*.*?\*/", "", RegexOptions.Singleline).Trim() != "").ToList();
    }

    // T-SQL → PostgreSQL for what the program and SqlClient send:
    //   [name] → name (or "name" when not a plain identifier); @name → $n for the RPC's parameters;
    //   @@trancount → 0 (no transaction is ever open: the program never begins one);
    //   select [distinct] top N ... → select [distinct] ... limit N.
    // String literals, quoted names and comments pass through untouched.
    public static string Translate(string stmt, Dictionary<string, int> paramIndex, out List<string> order)
    {
        order = new List<string>();
        var sb = new StringBuilder(stmt.Length + 16);
        for (int i = 0; i < stmt.Length;)
        {
            char c = stmt[i];
            if (c == '\'' || c == '"') { int j = SkipQuoted(stmt, i); sb.Append(stmt, i, j - i); i = j; continue; }
            if (c == '[')
            {
                int j = SkipQuoted(stmt, i);
                string name = stmt.Substring(i + 1, Math.Max(0, j - i - 2)).Replace("]]", "]");
                sb.Append(Regex.IsMatch(name, @"^[A-Za-z_][A-Za-z0-9_]*$") ? name : "\"" + name.Replace("\"", "\"\"") + "\"");
                i = j; continue;
            }
            int k = SkipComment(stmt, i);
            if (k != i) { sb.Append(stmt, i, k - i); i = k; continue; }
            if (c == '@' && (i == 0 || !IsWord(stmt[i - 1])))
            {
                int j = i + 1;
                while (j < stmt.Length && IsWord(stmt[j])) j++;
                string word = stmt.Substring(i, j - i);
                if (word.Equals("@@trancount", StringComparison.OrdinalIgnoreCase)) { sb.Append('0'); i = j; continue; }
                if (paramIndex != null && paramIndex.ContainsKey(word.ToLowerInvariant()))
                {
                    string key = word.ToLowerInvariant();
                    int n = order.IndexOf(key);
                    if (n < 0) { order.Add(key); n = order.Count - 1; }
                    sb.Append('$').Append(n + 1);
                    i = j; continue;
                }
                sb.Append(word); i = j; continue;
            }
            sb.Append(c); i++;
        }
        string s = sb.ToString();
        var top = Regex.Match(s, @"^(\s*select\s+(?:distinct\s+)?)top\s*(?:\(\s*(\d+)\s*\)|(\d+))\s", RegexOptions.IgnoreCase);
        if (top.Success)
            s = top.Groups[1].Value + s.Substring(top.Length).TrimEnd() + " limit " + (top.Groups[2].Success ? top.Groups[2].Value : top.Groups[3].Value);
        return s;
    }

    // The column types schema.sql uses: int identity(1,1), datetime, nvarchar(max|N), money,
    // varbinary(max), float; int, bigint and decimal(p,s) are the same in PostgreSQL.
    public static string TranslateDdl(string s)
    {
        if (!Regex.IsMatch(StripLeadingComments(s), @"^create\s+table\b", RegexOptions.IgnoreCase)) return s;
        var o = RegexOptions.IgnoreCase;
        // Seed and increment are dropped here, so every identity starts at 1 and steps by 1,
        // whereas SQL Server honours the numbers given in identity(seed, increment).
        s = Regex.Replace(s, @"\bidentity\s*\(\s*\d+\s*,\s*\d+\s*\)", "generated by default as identity", o);
        s = Regex.Replace(s, @"\bdatetime\b", "timestamp", o);
        s = Regex.Replace(s, @"\bnvarchar\s*\(\s*max\s*\)", "text", o);
        s = Regex.Replace(s, @"\bnvarchar\s*\(", "varchar(", o);
        s = Regex.Replace(s, @"\bvarbinary\s*\(\s*max\s*\)", "bytea", o);
        s = Regex.Replace(s, @"\bmoney\b", "numeric(19,4)", o);
        s = Regex.Replace(s, @"\bfloat\b", "float8", o);
        return s;
    }
}

// Little-endian token stream of one reply.
class TokenWriter
{
    public readonly MemoryStream Ms = new MemoryStream();
    public void B(int v) => Ms.WriteByte((byte)v);
    public void U16(int v) { B(v); B(v >> 8); }
    public void I32(int v) { U16(v); U16(v >> 16); }
    public void I64(long v) { I32((int)v); I32((int)(v >> 32)); }
    public void Bytes(byte[] b) => Ms.Write(b, 0, b.Length);
    public void BVarchar(string s) { s ??= ""; if (s.Length > 255) s = s.Substring(0, 255); B(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void UsVarchar(string s) { s ??= ""; if (s.Length > 32767) s = s.Substring(0, 32767); U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public long Pos => Ms.Position;
    // A token with a USHORT length: body written by f, length patched afterwards.
    public void Sized(int token, Action f)
    {
        B(token); long at = Ms.Position; U16(0); f();
        long end = Ms.Position; Ms.Position = at; U16((int)(end - at - 2)); Ms.Position = end;
    }
}

// Column of a reply: the TDS type chosen from the PostgreSQL result.
class Col
{
    public string Name; public Type ClrType; public byte Tds; public int Len; public bool Plp;
    public uint TableOid; public short AttNum;
    public bool Nullable = true, Identity, Key, Updatable = true, Expression;
    public string BaseName, Rel;
}

class Session
{
    // SQL_Latin1_General_CP1_CI_AS
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    static readonly DateTime Epoch1900 = new DateTime(1900, 1, 1);
    /// <summary>
    /// TRANSMGR has no case in Run, so transaction-manager requests fall to the default branch and
    /// get an error, whereas SQL Server begins, commits and rolls back transactions through them.
    /// </summary>
    const byte SQLBATCH = 0x01, RPC = 0x03, ATTENTION = 0x06, LOGIN7 = 0x10, TRANSMGR = 0x0E, PRELOGIN = 0x12;

    readonly TcpClient client;
    readonly NetworkStream net;
    NpgsqlConnection pg;
    int packetSize = 4096;
    byte packetId;
    bool fmtOnly, browse;

    public Session(TcpClient c) { client = c; net = c.GetStream(); }

    public void Run()
    {
        try
        {
            while (true)
            {
                var msg = ReadMessage(out byte type, out byte status);
                if (msg == null) break;
                // Only these two flags are cleared; SQL Server also resets the other SET options,
                // temporary tables and open transactions on a connection reset.
                if ((status & 0x18) != 0) { fmtOnly = false; browse = false; } // RESETCONNECTION(_SKIPTRAN)
                switch (type)
                {
                    case PRELOGIN: Prelogin(); break;
                    case LOGIN7: Login(msg); break;
                    case SQLBATCH: Batch(msg); break;
                    case RPC: Rpc(msg); break;
                    case ATTENTION: { var w = new TokenWriter(); Done(w, 0xFD, 0x20, 0, 0); Send(w); break; }
                    default:
                        { var w = new TokenWriter(); Error(w, $"The SQL Server stand-in does not support TDS message type 0x{type:X2}."); Done(w, 0xFD, 0x02, 0, 0); Send(w); break; }
                }
            }
        }
        catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine("session: " + e); }
        finally { pg?.Dispose(); client.Close(); }
    }

    // ---- packets ----
    byte[] ReadMessage(out byte type, out byte status)
    {
        type = 0; status = 0;
        var body = new MemoryStream();
        var hdr = new byte[8];
        bool first = true;
        while (true)
        {
            if (!ReadFull(hdr, 8)) return null;
            if (first) { type = hdr[0]; status = hdr[1]; first = false; }
            int len = (hdr[2] << 8) | hdr[3];
            var data = new byte[Math.Max(0, len - 8)];
            if (!ReadFull(data, data.Length)) return null;
            body.Write(data, 0, data.Length);
            if ((hdr[1] & 0x01) != 0) return body.ToArray();
        }
    }

    bool ReadFull(byte[] buf, int n)
    {
        for (int got = 0; got < n;)
        {
            int r = net.Read(buf, got, n - got);
            if (r <= 0) return false;
            got += r;
        }
        return true;
    }

    void Send(TokenWriter w, byte type = 0x04)
    {
        byte[] data = w.Ms.ToArray();
        int max = packetSize - 8, off = 0;
        do
        {
            int n = Math.Min(max, data.Length - off);
            bool last = off + n >= data.Length;
            var pkt = new byte[n + 8];
            pkt[0] = type; pkt[1] = (byte)(last ? 1 : 0);
            pkt[2] = (byte)((n + 8) >> 8); pkt[3] = (byte)(n + 8);
            pkt[6] = ++packetId;
            Buffer.BlockCopy(data, off, pkt, 8, n);
            net.Write(pkt, 0, pkt.Length);
            off += n;
        } while (off < data.Length);
        net.Flush();
    }

    // ---- login ----
    void Prelogin()
    {
        // Options: VERSION, ENCRYPTION (2 = not supported), INSTOPT, THREADID, MARS, terminator.
        var opts = new (byte id, byte[] data)[] {
            (0, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }),
            (3, new byte[] { 0, 0, 0, 0 }), (4, new byte[] { 0 }) };
        var w = new TokenWriter();
        int off = opts.Length * 5 + 1;
        foreach (var o in opts) { w.B(o.id); w.B(off >> 8); w.B(off); w.B(o.data.Length >> 8); w.B(o.data.Length); off += o.data.Length; }
        w.B(0xFF);
        foreach (var o in opts) w.Bytes(o.data);
        Send(w);
    }

    void Login(byte[] m)
    {
        int requested = BitConverter.ToInt32(m, 8);
        string LoginString(int at) { int ib = BitConverter.ToUInt16(m, at), cch = BitConverter.ToUInt16(m, at + 2); return Encoding.Unicode.GetString(m, ib, cch * 2); }
        // Whatever database the login names, the session runs on the single PostgreSQL database of
        // PgConn and only echoes the name in the ENVCHANGE, whereas SQL Server switches to the
        // named database or refuses the login when it does not exist.
        string db = LoginString(68);
        if (db == "") db = "dranevan";
        var w = new TokenWriter();
        try { OpenPg(); }
        catch (Exception e)
        {
            Error(w, "The SQL Server stand-in cannot reach PostgreSQL: " + e.Message, 14);
            Done(w, 0xFD, 0x02, 0, 0); Send(w); return;
        }
        if (requested >= 512 && requested <= 32767) packetSize = requested;
        w.Sized(0xE3, () => { w.B(1); w.BVarchar(db); w.BVarchar("master"); });
        w.Sized(0xE3, () => { w.B(7); w.B(Collation.Length); w.Bytes(Collation); w.B(0); });
        w.Sized(0xE3, () => { w.B(4); w.BVarchar(packetSize.ToString()); w.BVarchar("4096"); });
        w.Sized(0xAD, () =>
        {
            w.B(1);                                  // interface: SQL
            w.Bytes(new byte[] { 0x74, 0, 0, 0x04 }); // TDS 7.4
            w.BVarchar("Microsoft SQL Server");
            w.Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
        });
        Done(w, 0xFD, 0, 0, 0);
        Send(w);
    }

    void OpenPg()
    {
        if (pg != null && pg.State == ConnectionState.Open) return;
        pg?.Dispose();
        pg = new NpgsqlConnection(Program.PgConn);
        pg.Open();
    }

    // ---- requests ----
    static int SkipAllHeaders(byte[] m) => m.Length >= 4 ? Math.Min(m.Length, BitConverter.ToInt32(m, 0)) : 0;

    void Batch(byte[] m)
    {
        int p = SkipAllHeaders(m);
        string sql = Encoding.Unicode.GetString(m, p, m.Length - p);
        var w = new TokenWriter();
        long lastDone = Execute(w, sql, null, false);
        if (lastDone < 0) Done(w, 0xFD, 0, 0, 0);
        else
        {   // the batch's last DONE: clear DONE_MORE
            var buf = w.Ms.GetBuffer();
            w.Ms.Position = lastDone; w.U16((buf[lastDone] | buf[lastDone + 1] << 8) & ~1); w.Ms.Position = w.Ms.Length;
        }
        Send(w);
    }

    void Rpc(byte[] m)
    {
        int p = SkipAllHeaders(m);
        var w = new TokenWriter();
        try
        {
            int nameLen = BitConverter.ToUInt16(m, p); p += 2;
            string proc;
            if (nameLen == 0xFFFF) { int id = BitConverter.ToUInt16(m, p); p += 2; proc = id == 10 ? "sp_executesql" : "procid " + id; }
            else { proc = Encoding.Unicode.GetString(m, p, nameLen * 2); p += nameLen * 2; }
            p += 2; // option flags
            var values = new List<(string name, object value)>();
            while (p < m.Length && m[p] != 0x80 && m[p] != 0xFF && m[p] != 0xFE)
            {
                int nl = m[p++];
                string name = Encoding.Unicode.GetString(m, p, nl * 2); p += nl * 2;
                p++; // status flags
                values.Add((name, ReadValue(m, ref p)));
            }
            if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || values.Count == 0)
                throw new NotSupportedException($"The SQL Server stand-in only runs sp_executesql, not {proc}.");
            var pars = new Dictionary<string, object>();
            foreach (var v in values.Skip(2)) pars[v.name.ToLowerInvariant()] = v.value;
            Execute(w, values[0].value as string ?? "", pars, true);
        }
        catch (Exception e)
        {
            Error(w, e.Message);
            Done(w, 0xFF, 0x03, 0, 0);
        }
        w.B(0x79); w.I32(0); // RETURNSTATUS
        Done(w, 0xFE, 0, 0, 0);
        Send(w);
    }

    // One RPC parameter value (TYPE_INFO then the value) as a .NET value; DBNull for NULL.
    static object ReadValue(byte[] m, ref int p)
    {
        byte t = m[p++];
        int fixedLen = t switch { 0x30 => 1, 0x32 => 1, 0x34 => 2, 0x38 => 4, 0x7F => 8, 0x3B => 4, 0x3E => 8, 0x3D => 8, 0x3A => 4, 0x3C => 8, 0x7A => 4, 0x1F => 0, _ => -1 };
        byte[] Take(ref int q, int n) { var b = new byte[n]; Buffer.BlockCopy(m, q, b, 0, n); q += n; return b; }
        if (fixedLen >= 0)
            return fixedLen == 0 ? DBNull.Value : Decode(t switch { 0x30 or 0x34 or 0x38 or 0x7F => 0x26, 0x32 => 0x68, 0x3B or 0x3E => 0x6D, 0x3D or 0x3A => 0x6F, _ => 0x6E }, Take(ref p, fixedLen), 0);
        switch (t)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                { p++; int n = m[p++]; return n == 0 ? DBNull.Value : Decode(t, Take(ref p, n), 0); }
            case 0x6A: case 0x6C:
                { p += 2; int scale = m[p++]; int n = m[p++]; return n == 0 ? DBNull.Value : Decode(0x6A, Take(ref p, n), scale); }
            case 0x28:
                { int n = m[p++]; return n == 0 ? DBNull.Value : Decode(t, Take(ref p, n), 0); }
            case 0x29: case 0x2A: case 0x2B:
                { int scale = m[p++]; int n = m[p++]; return n == 0 ? DBNull.Value : Decode(t, Take(ref p, n), scale); }
            case 0xA5: case 0xAD: case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                {
                    int max = BitConverter.ToUInt16(m, p); p += 2;
                    bool chars = t != 0xA5 && t != 0xAD;
                    if (chars) p += 5;
                    byte[] data;
                    if (max == 0xFFFF)
                    {
                        ulong total = BitConverter.ToUInt64(m, p); p += 8;
                        if (total == ulong.MaxValue) return DBNull.Value;
                        var ms = new MemoryStream();
                        for (int chunk; (chunk = BitConverter.ToInt32(m, p)) != 0;) { p += 4; ms.Write(m, p, chunk); p += chunk; }
                        p += 4;
                        data = ms.ToArray();
                    }
                    else
                    {
                        int n = BitConverter.ToUInt16(m, p); p += 2;
                        if (n == 0xFFFF) return DBNull.Value;
                        data = Take(ref p, n);
                    }
                    return !chars ? data : (t == 0xE7 || t == 0xEF) ? Encoding.Unicode.GetString(data) : Encoding.Latin1.GetString(data);
                }
            case 0x23: case 0x63: case 0x22:
                {
                    p += 4; if (t != 0x22) p += 5;
                    int n = BitConverter.ToInt32(m, p); p += 4;
                    if (n == -1) return DBNull.Value;
                    var data = Take(ref p, n);
                    return t == 0x63 ? Encoding.Unicode.GetString(data) : t == 0x23 ? Encoding.Latin1.GetString(data) : data;
                }
        }
        throw new NotSupportedException($"The SQL Server stand-in does not read parameters of TDS type 0x{t:X2}.");
    }

    static object Decode(byte t, byte[] b, int scale)
    {
        switch (t)
        {
            case 0x26: return b.Length switch { 1 => b[0], 2 => BitConverter.ToInt16(b), 4 => BitConverter.ToInt32(b), _ => (object)BitConverter.ToInt64(b) };
            case 0x68: return b[0] != 0;
            case 0x6D: return b.Length == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b);
            case 0x6E:
                return b.Length == 4 ? BitConverter.ToInt32(b) / 10000m
                    : (((long)BitConverter.ToInt32(b, 0) << 32) | BitConverter.ToUInt32(b, 4)) / 10000m;
            case 0x6F:
                if (b.Length == 4) return Epoch1900.AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2));
                return Epoch1900.AddDays(BitConverter.ToInt32(b, 0)).AddTicks((long)Math.Round(BitConverter.ToUInt32(b, 4) * (TimeSpan.TicksPerSecond / 300.0)));
            case 0x24: return new Guid(b);
            case 0x6A:
                {
                    var mag = new BigInteger(b.AsSpan(1), isUnsigned: true);
                    string digits = mag.ToString().PadLeft(scale + 1, '0');
                    string s = scale == 0 ? digits : digits.Substring(0, digits.Length - scale) + "." + digits.Substring(digits.Length - scale);
                    return new Numeric((b[0] == 1 ? "" : "-") + s);
                }
            case 0x28: return DateTime.MinValue.AddDays(b[0] | b[1] << 8 | b[2] << 16);
            case 0x29: case 0x2A: case 0x2B:
                {
                    int tl = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                    long units = 0;
                    for (int i = tl - 1; i >= 0; i--) units = (units << 8) | b[i];
                    long ticks = units * (long)Math.Pow(10, 7 - scale);
                    if (t == 0x29) return TimeSpan.FromTicks(ticks);
                    var dt = DateTime.MinValue.AddDays(b[tl] | b[tl + 1] << 8 | b[tl + 2] << 16).AddTicks(ticks);
                    return t == 0x2A ? dt : new DateTimeOffset(dt, TimeSpan.Zero).ToOffset(TimeSpan.FromMinutes(BitConverter.ToInt16(b, tl + 3)));
                }
        }
        throw new NotSupportedException($"TDS type 0x{t:X2}");
    }

    // A decimal kept as its text, so that precision 38 survives.
    record Numeric(string Text);

    // A parameter as PostgreSQL sees it: text of type "unknown", typed by PostgreSQL from where it
    // stands (a date string compared with a timestamp column, '1' stored into an int column...).
    static NpgsqlParameter PgParam(object v)
    {
        var ci = CultureInfo.InvariantCulture;
        object text = v switch
        {
            DBNull => DBNull.Value,
            string s => s,
            bool b => b ? "1" : "0",
            double d => d.ToString("R", ci),
            float f => f.ToString("R", ci),
            decimal m => m.ToString(ci),
            Numeric n => n.Text,
            DateTime dt => dt.ToString("yyyy-MM-dd HH:mm:ss.ffffff", ci),
            DateTimeOffset o => o.ToString("yyyy-MM-dd HH:mm:ss.ffffffzzz", ci),
            byte[] bytes => "\\x" + Convert.ToHexString(bytes),
            IFormattable f => f.ToString(null, ci),
            _ => v.ToString()
        };
        return new NpgsqlParameter { NpgsqlDbType = NpgsqlDbType.Unknown, Value = text };
    }

    // Runs the statements of a batch (or of sp_executesql) and writes their tokens. Returns the
    // position of the last DONE/DONEINPROC status, or -1 when none was written.
    long Execute(TokenWriter w, string sql, Dictionary<string, object> pars, bool inProc)
    {
        byte doneToken = (byte)(inProc ? 0xFF : 0xFD);
        long lastDone = -1;
        foreach (var raw in SqlText.Split(sql))
        {
            string stmt = SqlText.StripLeadingComments(raw).Trim();
            var set = Regex.Match(stmt, @"^set\s+(\w+)(?:\s+(\w+))?", RegexOptions.IgnoreCase);
            if (set.Success)
            {
                // T-SQL SET options: FMTONLY and NO_BROWSETABLE change how selects are answered;
                // the others (SqlClient's SET TRANSACTION ISOLATION LEVEL...) mean nothing here.
                bool on = set.Groups[2].Value.Equals("on", StringComparison.OrdinalIgnoreCase);
                string opt = set.Groups[1].Value.ToUpperInvariant();
                if (opt == "FMTONLY") fmtOnly = on;
                else if (opt == "NO_BROWSETABLE") browse = on;
                continue;
            }
            string verb = Regex.Match(stmt, @"^\(*\s*(\w+)").Groups[1].Value.ToLowerInvariant();
            int curCmd = verb switch { "select" => 0xC1, "insert" => 0xC3, "delete" => 0xC4, "update" => 0xC5, _ => 0xE0 };
            string pgSql = null;
            try
            {
                OpenPg();
                pgSql = SqlText.TranslateDdl(SqlText.Translate(stmt, pars?.ToDictionary(kv => kv.Key, kv => 0), out var order));
                if (Program.Trace) Console.WriteLine($"[{(fmtOnly ? "fmtonly " : "")}{(browse ? "browse " : "")}] {pgSql}");
                if (fmtOnly && curCmd != 0xC1) { lastDone = w.Pos + 1; Done(w, doneToken, 0x01, curCmd, 0); continue; }
                using var cmd = new NpgsqlCommand(pgSql, pg);
                foreach (var key in order) cmd.Parameters.Add(PgParam(pars[key]));
                var rows = new List<object[]>();
                List<Col> cols;
                long affected;
                using (var r = cmd.ExecuteReader(fmtOnly ? CommandBehavior.SchemaOnly : CommandBehavior.Default))
                {
                    cols = r.FieldCount == 0 ? null : Columns(r);
                    if (cols != null && !fmtOnly)
                        while (r.Read())
                        {
                            var row = new object[r.FieldCount];
                            for (int i = 0; i < row.Length; i++) row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
                            rows.Add(row);
                        }
                    affected = r.RecordsAffected;
                }
                if (cols != null)
                {
                    if (browse) AddCatalogInfo(cols);
                    WriteResult(w, cols, rows);
                    lastDone = w.Pos + 1;
                    Done(w, doneToken, fmtOnly ? 0x01 : 0x11, 0xC1, rows.Count);
                }
                else
                {
                    lastDone = w.Pos + 1;
                    bool counted = curCmd != 0xE0 && affected >= 0;
                    Done(w, doneToken, counted ? 0x11 : 0x01, curCmd, counted ? affected : 0);
                }
            }
            catch (Exception e)
            {
                // On any error the remaining statements are skipped, whereas SQL Server goes on
                // after statement-level errors such as a constraint violation unless XACT_ABORT is
                // on.
                string text = e is PostgresException pe ? pe.MessageText : e.Message;
                Console.WriteLine($"error: {text} in: {pgSql ?? stmt}");
                Error(w, text);
                lastDone = w.Pos + 1;
                Done(w, doneToken, 0x03, curCmd, 0);
                break; // the rest of the batch is not run
            }
        }
        return lastDone;
    }

    // TDS types from the CLR types Npgsql reads the result columns as.
    static List<Col> Columns(NpgsqlDataReader r)
    {
        var schema = r.GetColumnSchema();
        var cols = new List<Col>();
        for (int i = 0; i < r.FieldCount; i++)
        {
            var c = new Col { Name = r.GetName(i), ClrType = r.GetFieldType(i), TableOid = schema[i].TableOID, AttNum = (short)(schema[i].ColumnAttributeNumber ?? 0) };
            var t = c.ClrType;
            // smallint results go out as 4-byte INTN, and numeric and real results as 8-byte FLTN,
            // so a decimal or money column reads back as a double; SQL Server reports each column
            // with its declared type and size.
            if (t == typeof(int) || t == typeof(short) || t == typeof(byte) || t == typeof(sbyte)) { c.Tds = 0x26; c.Len = 4; }
            else if (t == typeof(long)) { c.Tds = 0x26; c.Len = 8; }
            else if (t == typeof(double) || t == typeof(float) || t == typeof(decimal)) { c.Tds = 0x6D; c.Len = 8; }
            else if (t == typeof(DateTime)) { c.Tds = 0x6F; c.Len = 8; }
            else if (t == typeof(bool)) { c.Tds = 0x68; c.Len = 1; }
            else if (t == typeof(byte[])) { c.Tds = 0xA5; c.Len = 0xFFFF; c.Plp = true; }
            else { c.Tds = 0xE7; c.Len = 8000; }
            cols.Add(c);
        }
        return cols;
    }

    // Base table, key, identity and nullability of the result's columns from PostgreSQL's catalog.
    void AddCatalogInfo(List<Col> cols)
    {
        var oids = cols.Where(c => c.TableOid != 0).Select(c => c.TableOid).Distinct().ToList();
        var info = new Dictionary<(uint, short), (string rel, string att, bool notNull, bool ident, bool key)>();
        if (oids.Count > 0)
        {
            string q = "select a.attrelid::int8, c.relname::text, a.attnum, a.attname::text, a.attnotnull, " +
                "(a.attidentity <> '' or coalesce(pg_get_expr(d.adbin, d.adrelid) like 'nextval(%', false)), " +
                "exists (select 1 from pg_index i where i.indrelid = a.attrelid and i.indisprimary and a.attnum = any(i.indkey::int2[])) " +
                "from pg_attribute a join pg_class c on c.oid = a.attrelid left join pg_attrdef d on d.adrelid = a.attrelid and d.adnum = a.attnum " +
                $"where a.attnum > 0 and not a.attisdropped and a.attrelid in ({string.Join(",", oids)})";
            using var r = new NpgsqlCommand(q, pg).ExecuteReader();
            while (r.Read())
                info[((uint)r.GetInt64(0), r.GetInt16(2))] = (r.GetString(1), r.GetString(3), r.GetBoolean(4), r.GetBoolean(5), r.GetBoolean(6));
        }
        foreach (var c in cols)
        {
            if (c.TableOid == 0 || !info.TryGetValue((c.TableOid, c.AttNum), out var a)) { c.Expression = true; c.Updatable = false; c.TableOid = 0; continue; }
            c.BaseName = a.att; c.Nullable = !a.notNull; c.Identity = a.ident; c.Key = a.key; c.Updatable = !a.ident;
            c.Expression = false;
            c.Rel = a.rel;
        }
    }

    void WriteResult(TokenWriter w, List<Col> cols, List<object[]> rows)
    {
        // nvarchar(4000) unless a value is longer: then nvarchar(max) (PLP).
        for (int i = 0; i < cols.Count; i++)
            if (cols[i].Tds == 0xE7 && rows.Any(r => r[i] != null && Text(r[i]).Length > 4000)) { cols[i].Plp = true; cols[i].Len = 0xFFFF; }

        w.B(0x81); w.U16(cols.Count);
        foreach (var c in cols)
        {
            w.I32(0);
            int flags = (c.Nullable ? 0x01 : 0) | (c.Updatable ? 0x08 : 0) | (c.Identity ? 0x10 : 0);
            w.U16(flags);
            w.B(c.Tds);
            if (c.Tds == 0xE7 || c.Tds == 0xA5) w.U16(c.Len); else w.B(c.Len);
            if (c.Tds == 0xE7) w.Bytes(Collation);
            w.BVarchar(c.Name);
        }
        if (browse)
        {
            var tables = cols.Where(c => c.TableOid != 0).Select(c => c.TableOid).Distinct().ToList();
            w.Sized(0xA4, () =>
            {
                foreach (var oid in tables) { w.B(1); w.UsVarchar(cols.First(c => c.TableOid == oid).Rel); }
            });
            w.Sized(0xA5, () =>
            {
                for (int i = 0; i < cols.Count; i++)
                {
                    var c = cols[i];
                    bool different = !c.Expression && c.BaseName != c.Name;
                    w.B(i + 1);
                    w.B(c.Expression ? 0 : tables.IndexOf(c.TableOid) + 1);
                    w.B((c.Expression ? 0x04 : 0) | (c.Key ? 0x08 : 0) | (different ? 0x20 : 0));
                    if (different) w.BVarchar(c.BaseName);
                }
            });
        }
        foreach (var row in rows)
        {
            w.B(0xD1);
            for (int i = 0; i < cols.Count; i++) WriteValue(w, cols[i], row[i]);
        }
    }

    static string Text(object v) => v switch
    {
        string s => s,
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        Array a => "{" + string.Join(",", a.Cast<object>().Select(x => x == null ? "NULL" : Text(x))) + "}",
        _ => v.ToString()
    };

    static void WriteValue(TokenWriter w, Col c, object v)
    {
        if (c.Plp)
        {
            if (v == null) { w.I64(-1); return; }
            byte[] data = c.Tds == 0xA5 ? (byte[])v : Encoding.Unicode.GetBytes(Text(v));
            w.I64(data.Length);
            if (data.Length > 0) { w.I32(data.Length); w.Bytes(data); }
            w.I32(0);
            return;
        }
        if (c.Tds == 0xE7)
        {
            if (v == null) { w.U16(0xFFFF); return; }
            var data = Encoding.Unicode.GetBytes(Text(v));
            w.U16(data.Length); w.Bytes(data);
            return;
        }
        if (v == null) { w.B(0); return; }
        w.B(c.Len);
        switch (c.Tds)
        {
            case 0x26: if (c.Len == 8) w.I64(Convert.ToInt64(v)); else w.I32(Convert.ToInt32(v)); break;
            case 0x6D: w.Bytes(BitConverter.GetBytes(Convert.ToDouble(v, CultureInfo.InvariantCulture))); break;
            case 0x68: w.B((bool)v ? 1 : 0); break;
            case 0x6F:
                {
                    var dt = (DateTime)v;
                    int days = (int)Math.Floor((dt.Date - Epoch1900).TotalDays);
                    long t300 = (long)Math.Round(dt.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                    if (t300 >= 300L * 86400) { days++; t300 = 0; }
                    w.I32(days); w.I32((int)t300);
                    break;
                }
        }
    }

    static void Done(TokenWriter w, byte token, int status, int curCmd, long count)
    {
        w.B(token); w.U16(status); w.U16(curCmd); w.I64(count);
    }

    static void Error(TokenWriter w, string message, int cls = 16)
    {
        w.Sized(0xAA, () =>
        {
            // Every error carries number 50000 and state 1, with class 16 unless a class is given;
            // SQL Server sends each error's own number, so code that checks SqlException.Number
            // sees 50000 here.
            w.I32(50000); w.B(1); w.B(cls);
            w.UsVarchar(message);
            w.BVarchar("dranevan-standin"); w.BVarchar(""); w.I32(1);
        });
    }
}
