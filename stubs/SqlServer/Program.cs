// Stand-in for Microsoft SQL Server, which the project reaches through System.Data.SqlClient
// ("Server = tcp:host,port"). A TDS 7.4 server on 127.0.0.1 that keeps each database as an SQLite file.
// Usage: dotnet SqlServer.dll <port, 0 = any free one> <data folder> [--exit-with-stdin]
// It prints "listening on 127.0.0.1:<port>" once it accepts connections; with --exit-with-stdin it
// stops when its standard input closes (so a test run that dies leaves no server behind).
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 2 || !int.TryParse(args[0], out int port))
        {
            Console.Error.WriteLine("usage: SqlServer <port> <data folder>");
            return 2;
        }
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        string dir = Path.GetFullPath(args[1]);
        Directory.CreateDirectory(dir);
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        if (args.Length > 2 && args[2] == "--exit-with-stdin")
            new Thread(() => { Console.In.ReadToEnd(); Environment.Exit(0); }) { IsBackground = true }.Start();
        Console.WriteLine($"listening on 127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}, databases in {dir}");
        for (int spid = 51; ; spid++)
        {
            var client = listener.AcceptTcpClient();
            var session = new Session(client, dir, spid);
            new Thread(session.Run) { IsBackground = true }.Start();
        }
    }
}

/// <summary>One client connection: packets, PRELOGIN, LOGIN7, SQL batches, RPCs, ATTENTION.</summary>
class Session
{
    const string ServerName = "STANDIN";
    readonly TcpClient client;
    readonly Engine db;
    readonly int spid;
    NetworkStream ns;
    int packetSize = 4096;
    byte packetId;
    string loginDb;

    public Session(TcpClient client, string dir, int spid) { this.client = client; db = new Engine(dir); this.spid = spid; }

    readonly System.Collections.Concurrent.BlockingCollection<(byte Type, byte Status, byte[] Data)> inbox = new();
    volatile bool attention;

    public void Run()
    {
        try
        {
            using (client)
            {
                ns = client.GetStream();
                new Thread(Receive) { IsBackground = true }.Start();
                int skip = 0; // attentions already answered while their request ran
                foreach (var (type, status, data) in inbox.GetConsumingEnumerable())
                {
                    var w = new TdsWriter();
                    if (type == 0x06)
                    {
                        if (skip > 0) { skip--; continue; }
                        attention = false;
                    }
                    else
                    {
                        Handle(type, status, data, w);
                        if (!attention) { Send(w); continue; }
                        attention = false; skip++;
                        w = new TdsWriter(); // a cancelled request's answer is dropped
                    }
                    w.Done(0xFD, 0x20, 0); // ATTENTION acknowledged
                    Send(w);
                }
            }
        }
        catch (IOException) { }
        catch (SocketException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally { db.Dispose(); }
    }

    /// <summary>Reads messages as they come, so that an ATTENTION can stop the running statement.</summary>
    void Receive()
    {
        try
        {
            while (Read(out byte type, out byte status, out byte[] data))
            {
                if (type == 0x06) { attention = true; db.Interrupt(); }
                inbox.Add((type, status, data));
            }
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
        inbox.CompleteAdding();
    }

    /// <summary>Reads one message, joining its packets up to the one marked end-of-message.</summary>
    bool Read(out byte type, out byte status, out byte[] data)
    {
        var header = new byte[8];
        var ms = new MemoryStream();
        type = status = 0;
        for (bool first = true; ; first = false)
        {
            if (!Fill(header)) { data = null; return false; }
            if (first) { type = header[0]; status = header[1]; }
            var body = new byte[(header[2] << 8 | header[3]) - 8];
            if (!Fill(body)) { data = null; return false; }
            ms.Write(body);
            if ((header[1] & 0x01) != 0) break;
        }
        data = ms.ToArray();
        return true;
    }

    bool Fill(byte[] buf)
    {
        for (int n = 0, r; n < buf.Length; n += r)
            if ((r = ns.Read(buf, n, buf.Length - n)) == 0) return false;
        return true;
    }

    void Send(TdsWriter w, byte type = 0x04)
    {
        var data = w.M.ToArray();
        int chunk = packetSize - 8, pos = 0;
        do
        {
            int n = Math.Min(chunk, data.Length - pos);
            bool last = pos + n >= data.Length;
            var p = new byte[n + 8];
            p[0] = type; p[1] = (byte)(last ? 1 : 0); p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
            p[4] = (byte)(spid >> 8); p[5] = (byte)spid; p[6] = ++packetId;
            Array.Copy(data, pos, p, 8, n);
            ns.Write(p);
            pos += n;
        } while (pos < data.Length);
    }

    void Handle(byte type, byte status, byte[] data, TdsWriter w)
    {
        switch (type)
        {
            case 0x12: PreLogin(w); break;
            case 0x10: Login(new TdsReader(data), w); break;
            case 0x01: case 0x03:
                if ((status & 0x08) != 0) Reset(w);
                var r = new TdsReader(data);
                r.P = r.I32(); // ALL_HEADERS
                try
                {
                    if (type == 0x01)
                    {
                        db.Run(Encoding.Unicode.GetString(data, r.P, data.Length - r.P), null, w, 0xFD);
                        if (w.DonePos < 0) w.Done(0xFD, 0, 0);
                        else { w.M.Position = w.DonePos; w.M.WriteByte((byte)(w.M.GetBuffer()[w.DonePos] & ~1)); w.M.Position = w.M.Length; }
                    }
                    else while (r.More) Rpc(r, w);
                }
                catch (Exception ex)
                {
                    var e = ex as SqlError ?? new SqlError(50000, ex.Message);
                    foreach (var (number, cls, text) in e.Errors) w.Message(0xAA, number, cls, text, ServerName);
                    w.Done(type == 0x01 ? 0xFD : 0xFE, 0x02, 0);
                }
                break;
            default:
                w.Message(0xAA, 4014, 20, $"A fatal error occurred while reading the input stream from the network (packet type {type}).", ServerName);
                w.Done(0xFD, 0x02, 0);
                break;
        }
    }

    void PreLogin(TdsWriter w)
    {
        // VERSION, ENCRYPTION = NOT_SUP (no TLS), INSTOPT, THREADID (empty), MARS off
        byte[][] opts = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, Array.Empty<byte>(), new byte[] { 0 } };
        int offset = opts.Length * 5 + 1;
        for (int i = 0; i < opts.Length; i++)
        {
            w.B(i); w.B(offset >> 8); w.B(offset); w.B(0); w.B(opts[i].Length);
            offset += opts[i].Length;
        }
        w.B(0xFF);
        foreach (var o in opts) w.Bytes(o);
    }

    /// <summary>
    /// The password in LOGIN7 is never read, so any SQL login and password is accepted here, unlike
    /// SQL Server, which rejects a wrong one with error 18456.
    /// </summary>
    void Login(TdsReader r, TdsWriter w)
    {
        var b = r;
        string Str(int at) { b.P = at; int ib = b.U16(), cch = b.U16(); b.P = ib; return b.UStr(cch); }
        r.P = 25;
        bool integrated = (r.U8() & 0x80) != 0;
        db.Host = Str(36);
        loginDb = Str(68);
        if (loginDb.Length == 0) loginDb = "master";
        // Integrated (Windows) authentication is always refused here, though SQL Server accepts it
        // from a trusted domain.
        if (integrated)
        {
            w.Message(0xAA, 18452, 14, "Login failed. The login is from an untrusted domain and cannot be used with Integrated authentication.", ServerName);
            w.Done(0xFD, 0x02, 0);
            return;
        }
        // As on SQL Server, a login names an existing database; only master is there from the start.
        try { db.Use(loginDb, string.Equals(loginDb, "master", StringComparison.OrdinalIgnoreCase)); }
        catch (SqlError e)
        {
            Console.Error.WriteLine($"cannot open {loginDb}: {e.Message}");
            w.Message(0xAA, 4060, 11, $"Cannot open database \"{loginDb}\" requested by the login. The login failed.", ServerName);
            w.Done(0xFD, 0x02, 0);
            return;
        }
        w.EnvChange(1, db.DbName, "master");
        w.Sized(0xE3, x => { x.B(7); x.B(5); x.Bytes(TdsWriter.Collation); x.B(0); });
        w.EnvChange(2, "us_english", "");
        // The packet size stays 4096 whatever size the client asks for in LOGIN7, whereas SQL
        // Server answers with the size it agreed to.
        w.EnvChange(4, packetSize.ToString(CultureInfo.InvariantCulture), packetSize.ToString(CultureInfo.InvariantCulture));
        w.Sized(0xAD, x =>
        {
            x.B(1); x.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            x.BVar("Microsoft SQL Server"); x.Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
        });
        w.Done(0xFD, 0, 0);
    }

    /// <summary>RESETCONNECTION on a pooled connection's reuse: back to the login's database and default options.</summary>
    void Reset(TdsWriter w)
    {
        w.Sized(0xE3, x => { x.B(18); x.B(0); x.B(0); });
        db.NoCount = false;
        if (!string.Equals(db.DbName, loginDb, StringComparison.OrdinalIgnoreCase))
        {
            string was = db.DbName;
            db.Use(loginDb, false);
            w.EnvChange(1, db.DbName, was);
        }
    }

    /// <summary>One RPC: sp_executesql (ProcID 10) or a stored procedure called by name (sp_databases).</summary>
    void Rpc(TdsReader r, TdsWriter w)
    {
        int nameLen = r.U16();
        string proc = nameLen == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "#proc") : r.UStr(nameLen);
        r.U16(); // option flags
        var list = new List<Param>();
        var missing = new List<Param>();
        while (r.More && r.Peek is not (0xFF or 0x80))
        {
            var p = new Param { Name = r.UStr(r.U8()), Ordinal = list.Count };
            byte status = r.U8();
            p.Output = (status & 0x01) != 0;
            p.Type = r.Type();
            if ((status & 0x02) == 0) p.Value = r.Value(p.Type);
            else missing.Add(p);
            list.Add(p);
        }
        if (r.More) r.U8(); // batch separator
        switch (proc.ToLowerInvariant())
        {
            case "sp_executesql":
            {
                var pars = new Dictionary<string, Param>(StringComparer.OrdinalIgnoreCase);
                foreach (var p in list.Skip(2)) pars[p.Name] = p;
                if (missing.FirstOrDefault(p => !p.Output) is Param m)
                    throw new SqlError(8178, $"The parameterized query '({list[1].Value})' expects the parameter '{m.Name}', which was not supplied.");
                db.Run(list.Count > 0 ? (string)list[0].Value ?? "" : "", pars, w, 0xFF);
                w.B(0x79); w.I32(0); // RETURNSTATUS
                foreach (var p in list.Where(p => p.Output))
                {
                    w.B(0xAC); w.U16(p.Ordinal); w.BVar(p.Name); w.B(0x01); w.I32(0); w.U16(0x0009);
                    w.TypeInfo(p.Type);
                    w.Value(p.Type, Conv.Coerce(Conv.ToSqlite(p.Value), p.Type));
                }
                break;
            }
            case "sp_databases":
            {
                w.ColMetadata(new List<(string, TdsType)> { ("DATABASE_NAME", TdsType.NVarChar(128)), ("DATABASE_SIZE", TdsType.Int(4)), ("REMARKS", new TdsType(0xA7, 254)) });
                int n = 0;
                foreach (var (name, kb) in db.Databases())
                {
                    w.B(0xD1); w.Value(TdsType.NVarChar(128), name); w.Value(TdsType.Int(4), kb); w.Value(new TdsType(0xA7, 254), null);
                    n++;
                }
                w.Done(0xFF, 0x11, n, 0xC1);
                w.B(0x79); w.I32(0);
                break;
            }
            // Only sp_executesql and sp_databases exist here, so every other procedure, system
            // ones included, gives error 2812.
            default:
                throw new SqlError(2812, $"Could not find stored procedure '{proc}'.");
        }
        w.Done(0xFE, 0, 0);
    }
}
