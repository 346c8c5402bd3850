// Stand-in for Microsoft SQL Server: the TDS 7.4 data types, token writer and reader used by
// System.Data.SqlClient (Mono 6.8), and the conversion of SQLite values to the declared SQL types.
using System.Globalization;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>A SQL Server error as the client sees it (number, class, text).</summary>
class SqlError : Exception
{
    public readonly List<(int Number, byte Class, string Text)> Errors = new();
    public SqlError(int number, string text, byte cls = 16) : base(text) { Errors.Add((number, cls, text)); }
    public SqlError Then(int number, string text, byte cls = 16) { Errors.Add((number, cls, text)); return this; }
}

/// <summary>A TDS TYPE_INFO: type id, max length, precision and scale.</summary>
class TdsType
{
    public byte Id; public int Len; public byte Prec, Scale; public bool Fixed;
    public TdsType(byte id, int len, byte prec = 0, byte scale = 0) { Id = id; Len = len; Prec = prec; Scale = scale; }
    public bool IsString => Id is 0xA7 or 0xAF or 0xE7 or 0xEF;
    public bool IsBinary => Id is 0xA5 or 0xAD;
    public bool Plp => (IsString || IsBinary) && Len == 0xFFFF;

    public static TdsType Int(int n) => new(0x26, n);
    public static TdsType Numeric(int p, int s) => new(0x6C, p <= 9 ? 5 : p <= 19 ? 9 : p <= 28 ? 13 : 17, (byte)p, (byte)s);
    public static TdsType NVarChar(int chars) => new(0xE7, chars < 0 || chars > 4000 ? 0xFFFF : chars * 2);

    /// <summary>The TDS type of a column declared with this SQL type name (as kept in the SQLite schema), or null.</summary>
    public static TdsType FromDecl(string decl)
    {
        if (string.IsNullOrWhiteSpace(decl)) return null;
        string d = decl.Trim().ToLowerInvariant(), name = d;
        int a = -2, b = -2, p = d.IndexOf('(');
        if (p >= 0)
        {
            name = d[..p].Trim();
            var args = d[(p + 1)..].TrimEnd(')', ' ').Split(',');
            a = args[0].Trim() == "max" ? -1 : int.Parse(args[0]);
            if (args.Length > 1) b = int.Parse(args[1]);
        }
        switch (name)
        {
            case "integer": case "int": return Int(4);
            case "tinyint": return Int(1);
            case "smallint": return Int(2);
            case "bigint": return Int(8);
            case "bit": return new(0x68, 1);
            case "float": return new(0x6D, a > 0 && a <= 24 ? 4 : 8);
            case "real": return new(0x6D, 4);
            // datetime2 and date go out as plain datetime, unlike SQL Server, which sends them as
            // their own date and datetime2 types, so the client reads them back as datetime.
            case "datetime": case "datetime2": case "date": return new(0x6F, 8);
            case "smalldatetime": return new(0x6F, 4);
            case "decimal": case "numeric": return Numeric(a > 0 ? a : 18, b >= 0 ? b : 0);
            // money is sent as numeric(19,4), where SQL Server sends its own money type.
            case "money": return Numeric(19, 4);
            case "varchar": case "char": return new(0xA7, a < 0 || a > 8000 ? (a == -2 ? 8000 : 0xFFFF) : a);
            // text, ntext and image become the chunked max types here, not the legacy text, ntext
            // and image types SQL Server sends for such columns.
            case "text": return new(0xA7, 0xFFFF);
            case "nvarchar": case "nchar": return NVarChar(a == -2 ? 4000 : a);
            case "ntext": return NVarChar(-1);
            case "sysname": return NVarChar(128);
            case "varbinary": case "binary": return new(0xA5, a < 0 || a > 8000 ? (a == -2 ? 8000 : 0xFFFF) : a);
            case "image": return new(0xA5, 0xFFFF);
            default: return null;
        }
    }

    /// <summary>The type SQL Server would give an expression column, judged from its values.</summary>
    public static TdsType Infer(IEnumerable<object> values)
    {
        bool anyInt = false, big = false, anyReal = false, anyText = false, anyBlob = false; int maxLen = 1;
        foreach (var v in values)
            switch (v)
            {
                case long l: anyInt = true; big |= l < int.MinValue || l > int.MaxValue; break;
                case double: anyReal = true; break;
                case string s: anyText = true; maxLen = Math.Max(maxLen, s.Length); break;
                case byte[]: anyBlob = true; break;
            }
        if (anyText) return NVarChar(maxLen > 4000 ? -1 : 4000);
        if (anyBlob) return new(0xA5, 0xFFFF);
        if (anyReal) return new(0x6D, 8);
        return Int(anyInt && big ? 8 : 4);
    }
}

/// <summary>Converts stored SQLite values to and from the values of SQL types.</summary>
static class Conv
{
    public static readonly Encoding Latin = Encoding.GetEncoding(1252);
    public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
    static readonly string[] DateFormats = { DateFormat, "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF",
        "MM/dd/yyyy HH:mm:ss", "M/d/yyyy H:mm:ss", "M/d/yyyy h:mm:ss tt", "M/d/yyyy H:mm", "M/d/yyyy", "yyyyMMdd" };

    public static DateTime? ParseDate(string s) =>
        DateTime.TryParseExact(s.Trim(), DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out var d) ? d
        : DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : null;

    /// <summary>A value bound to SQLite: long, double, string (dates as sortable text), byte[] or null.</summary>
    public static object ToSqlite(object v) => v switch
    {
        null => null,
        bool b => b ? 1L : 0L,
        byte or short or int or long => Convert.ToInt64(v),
        float or double => Convert.ToDouble(v),
        decimal m => decimal.Truncate(m) == m && Math.Abs(m) < long.MaxValue ? (object)(long)m : (double)m,
        DateTime d => d.ToString(DateFormat, CultureInfo.InvariantCulture),
        _ => v,
    };

    static SqlError Fail(object v, string type) => new(245, $"Conversion failed when converting the varchar value '{v}' to data type {type}.");

    /// <summary>The stored value as a value of the column's SQL type (SQL Server's implicit conversions).</summary>
    public static object Coerce(object v, TdsType t)
    {
        if (v == null) return null;
        switch (t.Id)
        {
            case 0x26:
                return v switch
                {
                    long l => l,
                    double d => (long)d,
                    string s when s.Trim() == "" => 0L,
                    string s when long.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var l) => l,
                    _ => throw Fail(v, "int"),
                };
            case 0x68:
                return v switch
                {
                    long l => l != 0,
                    double d => d != 0,
                    string s when s.Trim() == "" => false,
                    string s when long.TryParse(s.Trim(), out var l) => l != 0,
                    string s when bool.TryParse(s.Trim(), out var b) => b,
                    _ => throw Fail(v, "bit"),
                };
            case 0x6D:
                return v switch
                {
                    long l => (double)l,
                    double d => d,
                    string s when double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) => d,
                    _ => throw Fail(v, "float"),
                };
            case 0x6A: case 0x6C:
                return v switch
                {
                    long l => (decimal)l,
                    double d => (decimal)d,
                    string s when decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var m) => m,
                    _ => throw Fail(v, "numeric"),
                };
            case 0x6F:
                return v is string e && e.Trim() == "" ? new DateTime(1900, 1, 1)
                    : v is string ds && ParseDate(ds) is DateTime dt ? dt
                    : v is long or double ? new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v)) : throw Fail(v, "datetime");
            default:
                if (t.IsBinary) return v is byte[] ? v : Encoding.UTF8.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
                return v switch
                {
                    string s => s,
                    double d => d.ToString("R", CultureInfo.InvariantCulture),
                    byte[] b => Latin.GetString(b),
                    _ => Convert.ToString(v, CultureInfo.InvariantCulture),
                };
        }
    }
}

/// <summary>Builds a TDS token stream.</summary>
class TdsWriter
{
    public readonly MemoryStream M = new();
    /// <summary>
    /// Every string column and parameter is reported with this one collation, unlike SQL Server,
    /// which reports each column's own.
    /// </summary>
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // Latin1_General CI_AS, code page 1252
    public void B(int b) => M.WriteByte((byte)b);
    public void U16(int v) { B(v); B(v >> 8); }
    public void I32(int v) { U16(v); U16(v >> 16); }
    public void I64(long v) { I32((int)v); I32((int)(v >> 32)); }
    public void Bytes(byte[] b) => M.Write(b, 0, b.Length);
    public void BVar(string s) { B(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void UsVar(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

    /// <summary>Writes a token whose body starts with its USHORT length.</summary>
    public void Sized(int token, Action<TdsWriter> body)
    {
        var w = new TdsWriter(); body(w);
        B(token); U16((int)w.M.Length); Bytes(w.M.ToArray());
    }

    public long DonePos = -1;
    public void Done(int token, int status, long count, int curCmd = 0)
    {
        B(token); DonePos = M.Position; U16(status); U16(curCmd); I64(count);
    }

    public void Message(int token, int number, byte cls, string text, string server) => Sized(token, w =>
    {
        w.I32(number); w.B(1); w.B(cls); w.UsVar(text); w.BVar(server); w.BVar(""); w.I32(1);
    });

    public void EnvChange(int type, string now, string was) => Sized(0xE3, w => { w.B(type); w.BVar(now); w.BVar(was); });

    public void TypeInfo(TdsType t)
    {
        B(t.Id);
        switch (t.Id)
        {
            case 0x6A: case 0x6C: B(t.Len); B(t.Prec); B(t.Scale); break;
            case 0xA7: case 0xAF: case 0xE7: case 0xEF: U16(t.Len); Bytes(Collation); break;
            case 0xA5: case 0xAD: U16(t.Len); break;
            default: B(t.Len); break;
        }
    }

    public void ColMetadata(IList<(string Name, TdsType Type)> cols)
    {
        B(0x81); U16(cols.Count);
        foreach (var (name, type) in cols) { I32(0); U16(0x0009); TypeInfo(type); BVar(name); }
    }

    static readonly DateTime Epoch = new(1900, 1, 1);

    /// <summary>Writes one value of a column or parameter of type t (value already coerced, or null).</summary>
    public void Value(TdsType t, object v)
    {
        if (t.Plp)
        {
            if (v == null) { I64(-1); return; }
            var data = t.IsBinary ? (byte[])v : t.Id is 0xE7 or 0xEF ? Encoding.Unicode.GetBytes((string)v) : Conv.Latin.GetBytes((string)v);
            I64(data.Length);
            if (data.Length > 0) { I32(data.Length); Bytes(data); }
            I32(0);
            return;
        }
        if (t.IsString || t.IsBinary)
        {
            if (v == null) { U16(0xFFFF); return; }
            var data = t.IsBinary ? (byte[])v : t.Id is 0xE7 or 0xEF ? Encoding.Unicode.GetBytes((string)v) : Conv.Latin.GetBytes((string)v);
            U16(data.Length); Bytes(data);
            return;
        }
        if (v == null) { B(0); return; }
        switch (t.Id)
        {
            case 0x26:
                long l = Convert.ToInt64(v);
                B(t.Len); for (int i = 0; i < t.Len; i++) B((int)(l >> (8 * i)));
                break;
            case 0x68: B(1); B((bool)v ? 1 : 0); break;
            case 0x6D:
                B(t.Len);
                Bytes(t.Len == 4 ? BitConverter.GetBytes((float)(double)v) : BitConverter.GetBytes((double)v));
                break;
            case 0x6F:
                var d = (DateTime)v;
                if (t.Len == 4)
                {
                    var sd = d.AddSeconds(30);
                    B(4); U16((sd.Date - Epoch).Days); U16(sd.Hour * 60 + sd.Minute);
                }
                else
                {
                    int days = (d.Date - Epoch).Days;
                    long ticks = (long)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3);
                    if (ticks >= 300L * 86400) { days++; ticks = 0; }
                    B(8); I32(days); I32((int)ticks);
                }
                break;
            case 0x6A: case 0x6C:
                var m = (decimal)v;
                // decimal.Round rounds halves to even, where SQL Server rounds them away from
                // zero. For example, 2.5 at scale 0 goes out as 2.
                var mag = new BigInteger(decimal.Round(Math.Abs(m) * (decimal)Math.Pow(10, t.Scale)));
                var bytes = mag.ToByteArray(isUnsigned: true);
                B(t.Len); B(m < 0 ? 0 : 1);
                for (int i = 0; i < t.Len - 1; i++) B(i < bytes.Length ? bytes[i] : 0);
                break;
            default: throw new NotSupportedException("type " + t.Id);
        }
    }
}

/// <summary>Reads a client message (LOGIN7, SQL batch, RPC).</summary>
class TdsReader
{
    readonly byte[] b; public int P;
    public TdsReader(byte[] data, int pos = 0) { b = data; P = pos; }
    public bool More => P < b.Length;
    public byte Peek => b[P];
    public byte U8() => b[P++];
    public int U16() { int v = b[P] | b[P + 1] << 8; P += 2; return v; }
    public int I32() { int v = BitConverter.ToInt32(b, P); P += 4; return v; }
    public long I64() { long v = BitConverter.ToInt64(b, P); P += 8; return v; }
    public byte[] Bytes(int n) { var r = b.AsSpan(P, n).ToArray(); P += n; return r; }
    public string UStr(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));

    public TdsType Type()
    {
        byte id = U8();
        switch (id)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x6E: case 0x24: return new(id, U8());
            case 0x6A: case 0x6C: return new(id, U8(), U8(), U8());
            case 0xA7: case 0xAF: case 0xE7: case 0xEF: { var t = new TdsType(id, U16()); P += 5; return t; }
            case 0xA5: case 0xAD: return new(id, U16());
            case 0x63: case 0x23: { var t = new TdsType(id, I32()); P += 5; return t; } // NTEXT / TEXT: 4-byte max length, collation
            case 0x30: return new(0x26, 1) { Fixed = true };
            case 0x34: return new(0x26, 2) { Fixed = true };
            case 0x38: return new(0x26, 4) { Fixed = true };
            case 0x7F: return new(0x26, 8) { Fixed = true };
            case 0x32: return new(0x68, 1) { Fixed = true };
            case 0x3B: return new(0x6D, 4) { Fixed = true };
            case 0x3E: return new(0x6D, 8) { Fixed = true };
            case 0x3A: return new(0x6F, 4) { Fixed = true };
            case 0x3D: return new(0x6F, 8) { Fixed = true };
            default: throw new SqlError(8009, $"The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Type 0x{id:X2} is unknown.");
        }
    }

    byte[] Plp()
    {
        long total = I64();
        if (total == -1) return null;
        var ms = new MemoryStream();
        for (int n; (n = I32()) != 0;) ms.Write(Bytes(n));
        return ms.ToArray();
    }

    static readonly DateTime Epoch = new(1900, 1, 1);

    /// <summary>Reads one parameter value: long, bool, double, decimal, DateTime, string, byte[] or null.</summary>
    public object Value(TdsType t)
    {
        if (t.Id is 0x63 or 0x23)
        {
            int n = I32();
            return n == -1 ? null : t.Id == 0x63 ? Encoding.Unicode.GetString(Bytes(n)) : Conv.Latin.GetString(Bytes(n));
        }
        if (t.IsString || t.IsBinary)
        {
            byte[] data;
            if (t.Plp) data = Plp();
            else { int n = U16(); data = n == 0xFFFF ? null : Bytes(n); }
            if (data == null || t.IsBinary) return data;
            return t.Id is 0xE7 or 0xEF ? Encoding.Unicode.GetString(data) : Conv.Latin.GetString(data);
        }
        int len = t.Fixed ? t.Len : U8();
        if (len == 0) return null;
        switch (t.Id)
        {
            case 0x26:
                long l = 0; for (int i = 0; i < len; i++) l |= (long)U8() << (8 * i);
                return len switch { 2 => (long)(short)l, 4 => (long)(int)l, _ => l };
            case 0x68: return U8() != 0;
            case 0x6D: return len == 4 ? BitConverter.ToSingle(Bytes(4)) : BitConverter.ToDouble(Bytes(8));
            case 0x6F:
                if (len == 4) { int days = U16(), mins = U16(); return Epoch.AddDays(days).AddMinutes(mins); }
                { int days = I32(); long ticks = (uint)I32(); return Epoch.AddDays(days).AddMilliseconds(Math.Round(ticks / 0.3)); }
            case 0x6E: return len == 4 ? I32() / 10000m : ((long)I32() << 32 | (uint)I32()) / 10000m;
            case 0x24: return new Guid(Bytes(16)).ToString();
            case 0x6A: case 0x6C:
                bool neg = U8() == 0;
                var mag = (decimal)new BigInteger(Bytes(len - 1), isUnsigned: true) / (decimal)Math.Pow(10, t.Scale);
                return neg ? -mag : mag;
        }
        throw new NotSupportedException();
    }
}
