// Stand-in for SQL Server over MariaDB: the TDS 7.4 wire format (packets, the tokens the server sends,
// and the LOGIN7 / RPC / transaction request bodies it reads).
using System.Buffers.Binary;
using System.Globalization;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

public sealed class Message
{
    public byte Type;
    public byte Status;
    public byte[] Data;
}

/// <summary>One column of a result as the client will see it.</summary>
public sealed class Col
{
    public string Name;
    public byte Type;      // TDS type byte
    public int Pad;        // pad string values to this length (CHAR longer than MariaDB's 255)
    public int Len;        // fixed length (INTN/FLTN/BITN/DATETIMN) or max byte length; -1 = PLP (MAX)
    public byte Prec, Scale;
}

public sealed class TdsWriter
{
    public readonly MemoryStream Buf = new();
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS

    public void B(byte b) => Buf.WriteByte(b);
    public void U16(int v) { Span<byte> s = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(s, (ushort)v); Buf.Write(s); }
    public void I32(int v) { Span<byte> s = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(s, v); Buf.Write(s); }
    public void U32(uint v) { Span<byte> s = stackalloc byte[4]; BinaryPrimitives.WriteUInt32LittleEndian(s, v); Buf.Write(s); }
    public void I64(long v) { Span<byte> s = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(s, v); Buf.Write(s); }
    public void Bytes(byte[] b) => Buf.Write(b);
    public void BVarchar(string s) { s ??= ""; B((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void UsVarchar(string s) { s ??= ""; U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

    /// <summary>A token whose body is built by body() and preceded by its 2-byte length.</summary>
    void Sized(byte token, Action<TdsWriter> body)
    {
        var inner = new TdsWriter();
        body(inner);
        B(token); U16((int)inner.Buf.Length); inner.Buf.WriteTo(Buf);
    }

    public void EnvChange(byte type, string newV, string oldV) => Sized(0xE3, w => { w.B(type); w.BVarchar(newV); w.BVarchar(oldV); });
    public void EnvChangeBytes(byte type, byte[] newV, byte[] oldV) => Sized(0xE3, w => { w.B(type); w.B((byte)newV.Length); w.Bytes(newV); w.B((byte)oldV.Length); w.Bytes(oldV); });

    public void Message(bool error, int number, byte cls, string text, string server, int line = 1) =>
        Sized(error ? (byte)0xAA : (byte)0xAB, w => { w.I32(number); w.B(1); w.B(cls); w.UsVarchar(text); w.BVarchar(server); w.BVarchar(""); w.I32(line); });

    public void LoginAck(string progName, Version v) => Sized(0xAD, w =>
    {
        w.B(1); w.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }); w.BVarchar(progName);
        w.B((byte)v.Major); w.B((byte)v.Minor); w.B((byte)(v.Build >> 8)); w.B((byte)v.Build);
    });

    public const int DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
    public void Done(byte token, int status, long count) { B(token); U16(status); U16(0); I64(count); }
    public void ReturnStatus(int v) { B(0x79); I32(v); }
    /// <summary>The value of an int output parameter (the handle of sp_prepexec / sp_prepare).</summary>
    public void ReturnInt(int v) { B(0xAC); U16(0); BVarchar("@handle"); B(1); U32(0); U16(0x09); B(0x26); B(4); B(4); I32(v); }

    public void ColMetadata(IList<Col> cols)
    {
        B(0x81); U16(cols.Count);
        foreach (var c in cols)
        {
            U32(0); U16(0x09); // user type; flags: nullable (Mono's client reads a non-nullable INTN as fixed length)
            B(c.Type);
            switch (c.Type)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x6E: B((byte)c.Len); break;
                case 0x6A: case 0x6C: B((byte)DecLen(c.Prec)); B(c.Prec); B(c.Scale); break;
                case 0xE7: case 0xEF: U16(c.Len < 0 ? 0xFFFF : c.Len); Bytes(Collation); break;
                case 0xA5: U16(c.Len < 0 ? 0xFFFF : c.Len); break;
            }
            BVarchar(c.Name);
        }
    }

    public static int DecLen(int prec) => prec <= 9 ? 5 : prec <= 19 ? 9 : prec <= 28 ? 13 : 17;

    public void Row(IList<Col> cols, object[] vals)
    {
        B(0xD1);
        for (int i = 0; i < cols.Count; i++) Value(cols[i], vals[i]);
    }

    void Value(Col c, object v)
    {
        bool nul = v == null || v is DBNull;
        switch (c.Type)
        {
            case 0x26:
                if (nul) { B(0); break; }
                B((byte)c.Len);
                long n = Convert.ToInt64(v is bool bb ? (bb ? 1 : 0) : v, CultureInfo.InvariantCulture);
                if (c.Len == 1) B((byte)n); else if (c.Len == 2) U16((int)n); else if (c.Len == 4) I32((int)n); else I64(n);
                break;
            case 0x68:
                if (nul) { B(0); break; }
                B(1); B(v is bool b ? (byte)(b ? 1 : 0) : (byte)(Convert.ToInt64(v) != 0 ? 1 : 0));
                break;
            case 0x6D:
                if (nul) { B(0); break; }
                B(8); I64(BitConverter.DoubleToInt64Bits(Convert.ToDouble(v, CultureInfo.InvariantCulture)));
                break;
            case 0x6A:
                if (nul) { B(0); break; }
                {
                    decimal d = Convert.ToDecimal(v, CultureInfo.InvariantCulture);
                    int len = DecLen(c.Prec);
                    B((byte)len); B(d < 0 ? (byte)0 : (byte)1);
                    var mag = BigInteger.Parse(Math.Abs(d).ToString("F" + c.Scale, CultureInfo.InvariantCulture).Replace(".", ""));
                    var bytes = mag.ToByteArray(isUnsigned: true, isBigEndian: false);
                    var outb = new byte[len - 1];
                    Array.Copy(bytes, outb, Math.Min(bytes.Length, outb.Length));
                    Bytes(outb);
                }
                break;
            case 0x6F:
                if (nul) { B(0); break; }
                {
                    DateTime dt = v is DateTime x ? x : v is DateOnly dOnly ? dOnly.ToDateTime(TimeOnly.MinValue) : Convert.ToDateTime(v, CultureInfo.InvariantCulture);
                    int days = (int)(dt.Date - new DateTime(1900, 1, 1)).TotalDays;
                    long ticks = (long)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3);
                    if (ticks >= 25920000) { ticks = 0; days++; }
                    B(8); I32(days); U32((uint)ticks);
                }
                break;
            case 0xE7: case 0xEF:
                {
                    byte[] data = nul ? null : Encoding.Unicode.GetBytes((v is byte[] raw ? Encoding.UTF8.GetString(raw) : Convert.ToString(v, CultureInfo.InvariantCulture)).PadRight(c.Pad));
                    if (c.Len < 0) Plp(data);
                    else if (data == null) U16(0xFFFF);
                    else { U16(data.Length); Bytes(data); }
                }
                break;
            case 0xA5:
                {
                    byte[] data = nul ? null : v as byte[] ?? Encoding.UTF8.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
                    if (c.Len < 0) Plp(data);
                    else if (data == null) U16(0xFFFF);
                    else { U16(data.Length); Bytes(data); }
                }
                break;
        }
    }

    void Plp(byte[] data)
    {
        if (data == null) { I64(-1); return; }
        I64(data.Length);
        if (data.Length > 0) { I32(data.Length); Bytes(data); }
        I32(0);
    }
}

/// <summary>Reads the fields of a client message body.</summary>
public sealed class TdsReader
{
    // Non-Unicode values come in the code page of the collation (Latin1_General: Windows-1252), not ISO-8859-1.
    static readonly Encoding Ansi = CodePagesEncodingProvider.Instance.GetEncoding(1252);
    readonly byte[] d; public int Pos;
    public TdsReader(byte[] data, int pos = 0) { d = data; Pos = pos; }
    public bool More => Pos < d.Length;
    public byte B() => d[Pos++];
    public byte Peek() => d[Pos];
    public int U16() { int v = BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(Pos)); Pos += 2; return v; }
    public int I32() { int v = BinaryPrimitives.ReadInt32LittleEndian(d.AsSpan(Pos)); Pos += 4; return v; }
    public long I64() { long v = BinaryPrimitives.ReadInt64LittleEndian(d.AsSpan(Pos)); Pos += 8; return v; }
    public byte[] Take(int n) { var r = d.AsSpan(Pos, n).ToArray(); Pos += n; return r; }
    public string Chars(int n) { var s = Encoding.Unicode.GetString(d, Pos, n * 2); Pos += n * 2; return s; }
    public string BVarchar() => Chars(B());
    public void SkipAllHeaders() { if (Pos + 4 <= d.Length) { int len = BinaryPrimitives.ReadInt32LittleEndian(d.AsSpan(Pos)); if (len >= 4 && len <= d.Length - Pos) Pos += len; } }

    /// <summary>LOGIN7 strings (offset/length pairs in characters).</summary>
    public static Dictionary<string, string> Login7(byte[] data, out int packetSize)
    {
        var r = new TdsReader(data);
        packetSize = BinaryPrimitives.ReadInt32LittleEndian(data.AsSpan(8));
        string Str(int at)
        {
            int off = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(at)), len = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(at + 2));
            return Encoding.Unicode.GetString(data, off, len * 2);
        }
        var res = new Dictionary<string, string>
        {
            ["host"] = Str(36), ["user"] = Str(40), ["app"] = Str(48), ["server"] = Str(52), ["database"] = Str(68),
        };
        int poff = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(44)), plen = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(46));
        var pw = new byte[plen * 2];
        for (int i = 0; i < pw.Length; i++) { byte b = (byte)(data[poff + i] ^ 0xA5); pw[i] = (byte)((b >> 4) | (b << 4)); }
        res["password"] = Encoding.Unicode.GetString(pw);
        res["integrated"] = (data[25] & 0x80) != 0 ? "1" : "";
        return res;
    }

    /// <summary>One RPC parameter: its value as a .NET object (DBNull for NULL).</summary>
    public (string name, object value, bool output) Param()
    {
        string name = BVarchar();
        bool output = (B() & 1) != 0;
        byte t = B();
        object v;
        switch (t)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                {
                    B(); int n = B();
                    if (n == 0) { v = DBNull.Value; break; }
                    var raw = Take(n);
                    v = t switch
                    {
                        0x26 => n == 1 ? raw[0] : n == 2 ? BitConverter.ToInt16(raw) : n == 4 ? BitConverter.ToInt32(raw) : (object)BitConverter.ToInt64(raw),
                        0x68 => raw[0] != 0,
                        0x6D => n == 4 ? BitConverter.ToSingle(raw) : BitConverter.ToDouble(raw),
                        0x6E => (n == 4 ? BitConverter.ToInt32(raw) : ((long)BitConverter.ToInt32(raw) << 32) | BitConverter.ToUInt32(raw, 4)) / 10000m,
                        0x6F => n == 4 ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(raw)).AddMinutes(BitConverter.ToUInt16(raw, 2))
                                       : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(raw)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(raw, 4) / 0.3)),
                        _ => new Guid(raw).ToString(),
                    };
                    break;
                }
            case 0x30: v = B(); break;
            case 0x32: v = B() != 0; break;
            case 0x34: v = (short)U16(); break;
            case 0x38: v = I32(); break;
            case 0x7F: v = I64(); break;
            case 0x3E: v = BitConverter.Int64BitsToDouble(I64()); break;
            case 0x3D: { int days = I32(); uint ticks = (uint)I32(); v = new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds(Math.Round(ticks / 0.3)); break; }
            case 0x6A: case 0x6C:
                {
                    B(); B(); byte scale = B(); int n = B();
                    if (n == 0) { v = DBNull.Value; break; }
                    bool pos = B() == 1;
                    var mag = new BigInteger(Take(n - 1), isUnsigned: true);
                    decimal dv = decimal.Parse(mag.ToString(), CultureInfo.InvariantCulture);
                    for (int i = 0; i < scale; i++) dv /= 10;
                    v = pos ? dv : -dv;
                    break;
                }
            case 0x28: { int n = B(); v = n == 0 ? DBNull.Value : Date3(Take(3)); break; }
            case 0x29: case 0x2A: case 0x2B:
                {
                    byte scale = B(); int n = B();
                    if (n == 0) { v = DBNull.Value; break; }
                    var raw = Take(n);
                    int tl = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                    long tv = 0; for (int i = tl - 1; i >= 0; i--) tv = tv * 256 + raw[i];
                    for (int i = scale; i < 7; i++) tv *= 10;
                    var time = TimeSpan.FromTicks(tv);
                    v = t == 0x29 ? time : Date3(raw.AsSpan(tl, 3).ToArray()).Add(time);
                    break;
                }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                {
                    int max = U16();
                    if (t != 0xA5 && t != 0xAD) Take(5);
                    byte[] raw = max == 0xFFFF ? PlpBytes() : ReadUs();
                    v = raw == null ? DBNull.Value : t is 0xA5 or 0xAD ? raw : t is 0xE7 or 0xEF ? Encoding.Unicode.GetString(raw) : Ansi.GetString(raw);
                    break;
                }
            case 0x63: case 0x23: case 0x22:
                {
                    I32(); if (t != 0x22) Take(5);
                    int n = I32();
                    if (n < 0) { v = DBNull.Value; break; }
                    var raw = Take(n);
                    v = t == 0x63 ? Encoding.Unicode.GetString(raw) : t == 0x23 ? Ansi.GetString(raw) : raw;
                    break;
                }
            case 0xF1:
                { B(); v = PlpBytes() is byte[] x ? Encoding.Unicode.GetString(x) : DBNull.Value; break; }
            default: throw new NotSupportedException("parameter type 0x" + t.ToString("X2"));
        }
        return (name, v, output);
    }

    static DateTime Date3(byte[] r) => new DateTime(1, 1, 1).AddDays(r[0] | r[1] << 8 | r[2] << 16);

    byte[] ReadUs() { int n = U16(); return n == 0xFFFF ? null : Take(n); }

    byte[] PlpBytes()
    {
        long total = I64();
        if (total == -1) return null;
        var ms = new MemoryStream();
        for (int n = I32(); n > 0; n = I32()) ms.Write(Take(n));
        return ms.ToArray();
    }
}
