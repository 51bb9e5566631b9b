// Stand-in for SQL Server over MariaDB: listens for TDS 7.4 clients (the code's System.Data.SqlClient
// connections), checks each login by opening a MariaDB connection with it, rewrites the T-SQL it
// receives into MariaDB SQL (Executor.cs) and sends the results back as TDS tokens. One MariaDB
// connection per TDS session. Settings come from settings.json beside the program.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using MySqlConnector;

namespace SqlServerStandIn;

public sealed class Settings
{
    public string Listen { get; set; } = "127.0.0.1";
    public int Port { get; set; } = 1433;
    public string MariaDbHost { get; set; } = "127.0.0.1";
    public int MariaDbPort { get; set; } = 3306;
    public string ProductVersion { get; set; } = "15.0.2000.5";
    public string Edition { get; set; } = "Express Edition (64-bit)";
    public string ServerName { get; set; } = "GENTE";
}

public static class Program
{
    public static Settings Settings;
    static int nextSpid = 51;

    public static async Task Main()
    {
        string path = Path.Combine(AppContext.BaseDirectory, "settings.json");
        Settings = File.Exists(path) ? JsonSerializer.Deserialize<Settings>(File.ReadAllText(path)) : new Settings();
        var listener = new TcpListener(IPAddress.Parse(Settings.Listen), Settings.Port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in listening on {Settings.Listen}:{Settings.Port}, MariaDB at {Settings.MariaDbHost}:{Settings.MariaDbPort}");
        while (true)
        {
            var client = await listener.AcceptTcpClientAsync();
            client.NoDelay = true;
            var session = new Session(client, Interlocked.Increment(ref nextSpid));
            _ = Task.Run(session.Run);
        }
    }
}

public sealed class Session
{
    public static readonly System.Collections.Concurrent.ConcurrentDictionary<int, Session> All = new();
    readonly TcpClient client;
    readonly NetworkStream net;
    public readonly int Spid;
    public string Host = "", User = "", App = "", LoginDb = "master", Database = "master";
    public MySqlConnection Conn;
    public MySqlTransaction Tx;
    public MySqlCommand Running;
    public int LastHandle;
    public readonly Dictionary<int, string> Prepared = new();
    int packetSize = 4096;
    static readonly byte[] TxId = { 1, 0, 0, 0, 0, 0, 0, 0 };

    public Session(TcpClient c, int spid) { client = c; net = c.GetStream(); Spid = spid; }

    async Task<Message> Read()
    {
        var header = new byte[8];
        var body = new MemoryStream();
        byte type = 0, status0 = 0; bool first = true;
        while (true)
        {
            if (!await Fill(header)) return null;
            int len = header[2] << 8 | header[3];
            var part = new byte[len - 8];
            if (!await Fill(part)) return null;
            if (first) { type = header[0]; status0 = header[1]; first = false; }
            body.Write(part);
            if ((header[1] & 1) != 0) break;
        }
        return new Message { Type = type, Status = status0, Data = body.ToArray() };
    }

    async Task<bool> Fill(byte[] b)
    {
        int got = 0;
        while (got < b.Length)
        {
            int n;
            try { n = await net.ReadAsync(b.AsMemory(got)); } catch { return false; }
            if (n == 0) return false;
            got += n;
        }
        return true;
    }

    void Send(byte type, TdsWriter w)
    {
        var data = w.Buf.ToArray();
        if (Environment.GetEnvironmentVariable("TDS_DUMP") != null) Console.WriteLine("> " + Convert.ToHexString(data));
        int max = packetSize - 8, off = 0; byte id = 1;
        var outp = new MemoryStream();
        do
        {
            int n = Math.Min(max, data.Length - off);
            bool last = off + n >= data.Length;
            outp.WriteByte(type); outp.WriteByte(last ? (byte)1 : (byte)0);
            outp.WriteByte((byte)((n + 8) >> 8)); outp.WriteByte((byte)(n + 8));
            outp.WriteByte((byte)(Spid >> 8)); outp.WriteByte((byte)Spid); outp.WriteByte(id++); outp.WriteByte(0);
            outp.Write(data, off, n);
            off += n;
        } while (off < data.Length);
        lock (net) net.Write(outp.ToArray());
    }

    public async Task Run()
    {
        try
        {
            var pending = Read();
            while (true)
            {
                var msg = await pending;
                if (msg == null) break;
                if (msg.Type == 6) { var a = new TdsWriter(); a.Done(0xFD, TdsWriter.DoneAttn, 0); Send(4, a); pending = Read(); continue; }
                if (msg.Type == 0x12) { Send(4, PreLogin()); pending = Read(); continue; }
                if (msg.Type == 0x10)
                {
                    var w = Login(msg.Data, out bool ok);
                    Send(4, w);
                    if (!ok) break;
                    All[Spid] = this;
                    pending = Read();
                    continue;
                }
                if (Conn == null) break;
                var work = Task.Run(() => Handle(msg));
                pending = Read();
                var done = await Task.WhenAny(work, pending);
                if (done == pending && !work.IsCompleted)
                {
                    var next = await pending;
                    if (next == null || next.Type == 6)
                    {
                        try { Running?.Cancel(); } catch { }
                        await work;
                        if (next == null) break;
                        var a = new TdsWriter(); a.Done(0xFD, TdsWriter.DoneAttn, 0); Send(4, a);
                        pending = Read();
                        continue;
                    }
                    Send(4, await work);
                    pending = Task.FromResult(next);
                    continue;
                }
                Send(4, await work);
            }
        }
        catch (Exception e) { Console.WriteLine($"spid {Spid}: {e.Message}"); }
        finally { Close(); }
    }

    public void Close()
    {
        if (All.TryRemove(Spid, out _)) Catalog.SessionGone(this);
        try { Conn?.Dispose(); } catch { }
        try { client.Close(); } catch { }
    }

    TdsWriter PreLogin()
    {
        var w = new TdsWriter();
        // options: VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS; then terminator
        byte[][] vals = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, Array.Empty<byte>(), new byte[] { 0 } };
        int off = vals.Length * 5 + 1;
        for (int i = 0; i < vals.Length; i++)
        {
            w.B((byte)i); w.B((byte)(off >> 8)); w.B((byte)off); w.B(0); w.B((byte)vals[i].Length);
            off += vals[i].Length;
        }
        w.B(0xFF);
        foreach (var v in vals) w.Bytes(v);
        return w;
    }

    TdsWriter Login(byte[] data, out bool ok)
    {
        var w = new TdsWriter();
        var f = TdsReader.Login7(data, out int ps);
        if (ps >= 512 && ps <= 32767) packetSize = ps;
        Host = f["host"]; User = f["user"]; App = f["app"];
        LoginDb = Database = f["database"] == "" ? "master" : f["database"];
        ok = false;
        string server = Program.Settings.ServerName;
        if (User == "")
        {
            w.Message(true, 18452, 14, "Login failed. The login is from an untrusted domain and cannot be used with Windows authentication.", server);
            w.Done(0xFD, TdsWriter.DoneError, 0);
            return w;
        }
        try
        {
            var cs = new MySqlConnectionStringBuilder
            {
                Server = Program.Settings.MariaDbHost, Port = (uint)Program.Settings.MariaDbPort, UserID = User, Password = f["password"],
                Database = Database, AllowUserVariables = true, ConvertZeroDateTime = true, Pooling = false, CharacterSet = "utf8mb4",
                DefaultCommandTimeout = 0, AllowPublicKeyRetrieval = true, GuidFormat = MySqlGuidFormat.None, SslMode = MySqlSslMode.None,
            };
            Conn = new MySqlConnection(cs.ConnectionString);
            Conn.Open();
            new MySqlCommand("SET SESSION sql_mode='STRICT_ALL_TABLES,PAD_CHAR_TO_FULL_LENGTH,PIPES_AS_CONCAT,NO_ENGINE_SUBSTITUTION';" +
                             "SET SESSION TRANSACTION ISOLATION LEVEL READ COMMITTED; SET SESSION lock_wait_timeout = 60", Conn).ExecuteNonQuery();
            Catalog.Ensure(Conn);
            Catalog.SessionUpdate(this);
        }
        catch (MySqlException e)
        {
            Conn?.Dispose(); Conn = null;
            if (e.ErrorCode == MySqlErrorCode.UnknownDatabase)
                w.Message(true, 4060, 11, $"Cannot open database \"{Database}\" requested by the login. The login failed.", server);
            else if (e.ErrorCode != MySqlErrorCode.AccessDenied)
                w.Message(true, 50000, 16, e.Message, server);
            w.Message(true, 18456, 14, $"Login failed for user '{User}'.", server);
            w.Done(0xFD, TdsWriter.DoneError, 0);
            return w;
        }
        ok = true;
        w.EnvChange(1, Database, "master");
        w.Message(false, 5701, 0, $"Changed database context to '{Database}'.", server);
        w.EnvChangeBytes(7, TdsWriter.Collation, Array.Empty<byte>());
        w.EnvChange(2, "us_english", "");
        w.Message(false, 5703, 0, "Changed language setting to us_english.", server);
        w.LoginAck("Microsoft SQL Server", Version.Parse(Program.Settings.ProductVersion));
        w.EnvChange(4, packetSize.ToString(), "4096");
        w.Done(0xFD, 0, 0);
        return w;
    }

    TdsWriter Handle(Message msg)
    {
        var w = new TdsWriter();
        var ex = new Executor(this, w);
        try
        {
            if ((msg.Status & 0x18) != 0) ResetConnection(w);
            var r = new TdsReader(msg.Data);
            r.SkipAllHeaders();
            switch (msg.Type)
            {
                case 1: ex.Batch(Encoding.Unicode.GetString(msg.Data, r.Pos, msg.Data.Length - r.Pos), null); break;
                case 3: ex.Rpc(r); break;
                case 14: Transaction(r, w); break;
                default: w.Message(true, 50000, 16, "Unsupported request type " + msg.Type, Program.Settings.ServerName); w.Done(0xFD, TdsWriter.DoneError, 0); break;
            }
        }
        catch (Exception e)
        {
            w.Message(true, 50000, 16, e.Message, Program.Settings.ServerName);
            w.Done(0xFD, TdsWriter.DoneError, 0);
        }
        return w;
    }

    void ResetConnection(TdsWriter w)
    {
        try { Tx?.Rollback(); } catch { }
        Tx = null;
        if (!string.Equals(Database, LoginDb, StringComparison.OrdinalIgnoreCase)) { Conn.ChangeDatabase(LoginDb); Database = LoginDb; Catalog.SessionUpdate(this); }
        w.EnvChangeBytes(18, Array.Empty<byte>(), Array.Empty<byte>());
    }

    void Transaction(TdsReader r, TdsWriter w)
    {
        int req = r.U16();
        switch (req)
        {
            case 5: // begin
                Begin();
                w.EnvChangeBytes(8, TxId, Array.Empty<byte>());
                break;
            case 8 when r.More && r.Peek() > 0: // rollback to a save point: the transaction goes on
            case 9: // save point
                string point = "`" + r.Chars(r.B() / 2).Replace("`", "``") + "`"; // SqlClient sends the name's length in bytes
                // A DDL statement commits MariaDB's transaction (and its save points) on its own, so a save point may be gone.
                if (Tx != null) try { new MySqlCommand((req == 9 ? "SAVEPOINT " : "ROLLBACK TO SAVEPOINT ") + point, Conn, Tx).ExecuteNonQuery(); } catch (MySqlException) { }
                break;
            case 7: case 8: // commit, rollback
                if (Tx != null) { if (req == 7) Tx.Commit(); else Tx.Rollback(); Tx = null; }
                w.EnvChangeBytes(req == 7 ? (byte)9 : (byte)10, Array.Empty<byte>(), TxId);
                break;
        }
        w.Done(0xFD, 0, 0);
    }

    public void Begin() { if (Tx == null) Tx = Conn.BeginTransaction(System.Data.IsolationLevel.ReadCommitted); }
}
