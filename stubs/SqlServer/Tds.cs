// Stand-in for SQL Server: the TDS 7.x wire format it speaks with Mono's SqlClient. Packet
// framing, the reader for requests (LOGIN7, batches, RPC parameters), and the writer for the
// tokens it answers with (LOGINACK, ENVCHANGE, COLMETADATA, ROW, DONE*, ERROR, RETURNVALUE).

using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>The value kinds the stand-in exchanges; each has one TDS type on the way out.</summary>
    enum Kind { Int, Bit, Decimal, Money, Float, String, DateTime, Binary, Guid }

    /// <summary>A column's or parameter's type. Size: bytes for Int/Float, characters for String
    /// and bytes for Binary (0 = MAX, sent as PLP).</summary>
    sealed class TypeInfo
    {
        public Kind Kind;
        public int Size;
        public byte Precision = 38, Scale;
        public byte Tds;        // the TDS type byte it came in with (parameters)
        public bool Unicode = true, Plp, Offset;

        public TypeInfo(Kind kind, int size = 0) { Kind = kind; Size = size; }
    }

    /// <summary>One RPC parameter: its name ("@p0"), whether it is OUTPUT, its type and value.</summary>
    sealed class RpcParam
    {
        public string Name;
        public bool Output;
        public TypeInfo Type;
        public object Value;     // null for SQL NULL
    }

    /// <summary>Packets on one socket: whole messages in, messages split at the packet size out.</summary>
    sealed class TdsStream
    {
        readonly NetworkStream stream;
        public int PacketSize = 4096;
        byte packetId;

        public TdsStream(NetworkStream s) { stream = s; }

        /// <summary>Reads one message: its type, the status bits of its first packet and its payload.
        /// Returns false when the client closed the connection.</summary>
        public bool Read(out byte type, out byte status, out byte[] payload)
        {
            type = 0; status = 0; payload = null;
            var body = new MemoryStream();
            var header = new byte[8];
            bool first = true;
            while (true)
            {
                if (!ReadExactly(header, 8)) return false;
                int length = (header[2] << 8) | header[3];
                if (first) { type = header[0]; status = header[1]; first = false; }
                var chunk = new byte[length - 8];
                if (!ReadExactly(chunk, chunk.Length)) return false;
                body.Write(chunk, 0, chunk.Length);
                if ((header[1] & 0x01) != 0) break;
            }
            payload = body.ToArray();
            return true;
        }

        bool ReadExactly(byte[] buffer, int count)
        {
            int done = 0;
            while (done < count)
            {
                int n = stream.Read(buffer, done, count - done);
                if (n <= 0) return false;
                done += n;
            }
            return true;
        }

        /// <summary>Sends a message (type 0x04, tabular result) in packets of PacketSize.</summary>
        public void Write(byte[] payload, byte type = 0x04)
        {
            int max = PacketSize - 8, offset = 0;
            var output = new MemoryStream();
            do
            {
                int n = Math.Min(max, payload.Length - offset);
                bool last = offset + n >= payload.Length;
                output.WriteByte(type);
                output.WriteByte((byte)(last ? 0x01 : 0x00));
                output.WriteByte((byte)((n + 8) >> 8));
                output.WriteByte((byte)(n + 8));
                // The same SPID goes into every packet, where SQL Server sends the session's own.
                output.WriteByte(0); output.WriteByte(0x33);   // SPID
                output.WriteByte(++packetId); output.WriteByte(0);
                output.Write(payload, offset, n);
                offset += n;
            } while (offset < payload.Length);
            var bytes = output.ToArray();
            stream.Write(bytes, 0, bytes.Length);
        }
    }

    /// <summary>Little-endian reader over a request's payload.</summary>
    sealed class TdsReader
    {
        public readonly byte[] Data;
        public int Pos;
        public TdsReader(byte[] data, int pos = 0) { Data = data; Pos = pos; }

        public bool End => Pos >= Data.Length;
        public byte U8() => Data[Pos++];
        public ushort U16() { var v = BitConverter.ToUInt16(Data, Pos); Pos += 2; return v; }
        public int I32() { var v = BitConverter.ToInt32(Data, Pos); Pos += 4; return v; }
        public uint U32() { var v = BitConverter.ToUInt32(Data, Pos); Pos += 4; return v; }
        public long I64() { var v = BitConverter.ToInt64(Data, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n) { var b = new byte[n]; Array.Copy(Data, Pos, b, 0, n); Pos += n; return b; }
        public string Unicode(int chars) { var s = Encoding.Unicode.GetString(Data, Pos, chars * 2); Pos += chars * 2; return s; }

        /// <summary>Skips ALL_HEADERS (transaction descriptor and request count; one PostgreSQL
        /// connection per TDS connection makes the descriptor redundant).</summary>
        public void SkipAllHeaders()
        {
            // The transaction descriptor and outstanding request count are skipped unread, whereas
            // SQL Server uses them to match the request to the session's transaction.
            int total = BitConverter.ToInt32(Data, Pos);
            Pos += total;
        }

        /// <summary>A PLP value: total length, chunks, zero terminator. Null for PLP NULL.</summary>
        public byte[] Plp()
        {
            ulong total = (ulong)I64();
            if (total == 0xFFFFFFFFFFFFFFFF) return null;
            var ms = new MemoryStream();
            while (true)
            {
                int chunk = I32();
                if (chunk == 0) break;
                ms.Write(Data, Pos, chunk);
                Pos += chunk;
            }
            return ms.ToArray();
        }

        /// <summary>Reads an RPC parameter's TYPE_INFO.</summary>
        public TypeInfo TypeInfo()
        {
            byte t = U8();
            TypeInfo ti;
            switch (t)
            {
                case 0x30: ti = new TypeInfo(Kind.Int, 1); break;                 // TINYINT
                case 0x34: ti = new TypeInfo(Kind.Int, 2); break;                 // SMALLINT
                case 0x38: ti = new TypeInfo(Kind.Int, 4); break;                 // INT
                case 0x7F: ti = new TypeInfo(Kind.Int, 8); break;                 // BIGINT
                case 0x32: ti = new TypeInfo(Kind.Bit, 1); break;                 // BIT
                case 0x3B: ti = new TypeInfo(Kind.Float, 4); break;               // REAL
                case 0x3E: ti = new TypeInfo(Kind.Float, 8); break;               // FLOAT
                case 0x3C: ti = new TypeInfo(Kind.Money, 8); break;               // MONEY
                case 0x7A: ti = new TypeInfo(Kind.Money, 4); break;               // SMALLMONEY
                case 0x3D: ti = new TypeInfo(Kind.DateTime, 8); break;            // DATETIME
                case 0x3A: ti = new TypeInfo(Kind.DateTime, 4); break;            // SMALLDATETIME
                case 0x26: ti = new TypeInfo(Kind.Int, U8()); break;              // INTN
                case 0x68: ti = new TypeInfo(Kind.Bit, U8()); break;              // BITN
                case 0x6D: ti = new TypeInfo(Kind.Float, U8()); break;            // FLTN
                case 0x6E: ti = new TypeInfo(Kind.Money, U8()); break;            // MONEYN
                case 0x6F: ti = new TypeInfo(Kind.DateTime, U8()); break;         // DATETIMN
                case 0x24: ti = new TypeInfo(Kind.Guid, U8()); break;             // GUID
                case 0x6A: case 0x6C:                                             // DECIMALN, NUMERICN
                    ti = new TypeInfo(Kind.Decimal, U8()); ti.Precision = U8(); ti.Scale = U8(); break;
                case 0x28: ti = new TypeInfo(Kind.DateTime, 3); break;            // DATE
                case 0x29: case 0x2A: case 0x2B:                                  // TIME, DATETIME2, DATETIMEOFFSET
                    ti = new TypeInfo(t == 0x29 ? Kind.String : Kind.DateTime) { Scale = U8(), Offset = t == 0x2B }; break;
                case 0xA7: case 0xAF: case 0xE7: case 0xEF:                       // (N)VARCHAR, (N)CHAR
                    {
                        int max = U16(); Pos += 5;  // collation
                        bool unicode = t == 0xE7 || t == 0xEF;
                        ti = new TypeInfo(Kind.String, max == 0xFFFF ? 0 : (unicode ? max / 2 : max)) { Plp = max == 0xFFFF, Unicode = unicode };
                        break;
                    }
                case 0xA5: case 0xAD:                                             // VARBINARY, BINARY
                    {
                        int max = U16();
                        ti = new TypeInfo(Kind.Binary, max == 0xFFFF ? 0 : max) { Plp = max == 0xFFFF };
                        break;
                    }
                case 0x63: case 0x23: case 0x22:                                  // NTEXT, TEXT, IMAGE
                    {
                        I32();
                        if (t != 0x22) Pos += 5;
                        ti = new TypeInfo(t == 0x22 ? Kind.Binary : Kind.String) { Unicode = t == 0x63 };
                        break;
                    }
                default:
                    // Types not listed here, such as XML, UDT, SQL_VARIANT and table-valued
                    // parameters, throw in this stub; SQL Server accepts them.
                    throw new NotSupportedException("TDS type 0x" + t.ToString("X2") + " is not supported by the stand-in");
            }
            ti.Tds = t;
            return ti;
        }

        /// <summary>Reads a value of the given TYPE_INFO; null for SQL NULL.</summary>
        public object Value(TypeInfo ti)
        {
            byte t = ti.Tds;
            bool fixedLen = t == 0x30 || t == 0x34 || t == 0x38 || t == 0x7F || t == 0x32 || t == 0x3B || t == 0x3E || t == 0x3C || t == 0x7A || t == 0x3D || t == 0x3A;
            switch (ti.Kind)
            {
                case Kind.String when ti.Tds == 0x29:                            // TIME as text
                    {
                        int len = U8(); if (len == 0) return null;
                        return TimeSpan.FromTicks(Units(len, ti.Scale)).ToString();
                    }
                case Kind.String:
                case Kind.Binary:
                    {
                        byte[] raw;
                        if (ti.Plp) raw = Plp();
                        else if (t == 0x63 || t == 0x23 || t == 0x22) { int len = I32(); raw = len < 0 ? null : Bytes(len); }
                        else { int len = U16(); raw = len == 0xFFFF ? null : Bytes(len); }
                        if (raw == null) return null;
                        if (ti.Kind == Kind.Binary) return raw;
                        return ti.Unicode ? Encoding.Unicode.GetString(raw) : Encoding.Latin1.GetString(raw);
                    }
            }
            int n = fixedLen ? ti.Size : U8();
            if (n == 0) return null;
            switch (ti.Kind)
            {
                case Kind.Int:
                    return n == 1 ? (object)(short)U8() : n == 2 ? (short)U16() : n == 4 ? I32() : (object)I64();
                case Kind.Bit: return U8() != 0;
                case Kind.Float: { if (n == 4) { var f = BitConverter.ToSingle(Data, Pos); Pos += 4; return f; } var d = BitConverter.ToDouble(Data, Pos); Pos += 8; return d; }
                case Kind.Money: return n == 4 ? I32() / 10000m : (((long)I32() << 32) | U32()) / 10000m;
                case Kind.Guid: return new Guid(Bytes(16));
                case Kind.Decimal:
                    {
                        bool positive = U8() == 1;
                        var mag = new BigInteger(Bytes(n - 1), isUnsigned: true);
                        decimal v = (decimal)mag;
                        for (int i = 0; i < ti.Scale; i++) v /= 10;
                        return positive ? v : -v;
                    }
                case Kind.DateTime:
                    if (t == 0x6F || t == 0x3D || t == 0x3A)
                    {
                        if (n == 4) { int days = U16(), minutes = U16(); return new DateTime(1900, 1, 1).AddDays(days).AddMinutes(minutes); }
                        int d = I32(); uint ticks = U32();
                        return new DateTime(1900, 1, 1).AddDays(d).AddMilliseconds((int)(ticks / 0.3 + 0.5));
                    }
                    if (t == 0x28) return new DateTime(1, 1, 1).AddDays(Date3());
                    {
                        long time = Units(n - 3 - (ti.Offset ? 2 : 0), ti.Scale);
                        var dt = new DateTime(1, 1, 1).AddDays(Date3()).AddTicks(time);
                        // The offset is skipped, so every value comes back with offset zero; SQL
                        // Server keeps the offset the client sent.
                        if (ti.Offset) { Pos += 2; return new DateTimeOffset(dt, TimeSpan.Zero); }   // stored in UTC
                        return dt;
                    }
            }
            throw new NotSupportedException("value of kind " + ti.Kind);
        }

        int Date3() { int v = Data[Pos] | (Data[Pos + 1] << 8) | (Data[Pos + 2] << 16); Pos += 3; return v; }

        long Units(int bytes, byte scale)
        {
            long v = 0;
            for (int i = 0; i < bytes; i++) v |= (long)Data[Pos + i] << (8 * i);
            Pos += bytes;
            for (int i = scale; i < 7; i++) v *= 10;
            return v;
        }
    }

    /// <summary>Builds a response's token stream.</summary>
    sealed class TdsWriter
    {
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };  // Latin1_General_CI_AS
        public const ushort DoneMore = 0x01, DoneError = 0x02, DoneInXact = 0x04, DoneCount = 0x10, DoneAttn = 0x20;
        public const ushort CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5;

        readonly MemoryStream ms = new MemoryStream();
        public int Length => (int)ms.Length;
        public byte[] ToArray() => ms.ToArray();

        public void U8(int v) => ms.WriteByte((byte)v);
        public void U16(int v) { ms.WriteByte((byte)v); ms.WriteByte((byte)(v >> 8)); }
        public void I32(int v) => ms.Write(BitConverter.GetBytes(v), 0, 4);
        public void I64(long v) => ms.Write(BitConverter.GetBytes(v), 0, 8);
        public void Bytes(byte[] b) => ms.Write(b, 0, b.Length);
        public void BVarChar(string s) { U8(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        /// <summary>A token with a 2-byte length prefix written around its body.</summary>
        void Token(byte token, Action<TdsWriter> body)
        {
            var inner = new TdsWriter();
            body(inner);
            U8(token); U16(inner.Length); Bytes(inner.ToArray());
        }

        public void EnvChange(byte type, string newValue, string oldValue) =>
            Token(0xE3, w => { w.U8(type); w.BVarChar(newValue); w.BVarChar(oldValue); });

        public void EnvChange(byte type, byte[] newValue, byte[] oldValue) =>
            Token(0xE3, w => { w.U8(type); w.U8(newValue.Length); w.Bytes(newValue); w.U8(oldValue.Length); w.Bytes(oldValue); });

        public void LoginAck(uint tdsVersion) => Token(0xAD, w =>
        {
            w.U8(1);
            w.U8((int)(tdsVersion >> 24)); w.U8((int)(tdsVersion >> 16)); w.U8((int)(tdsVersion >> 8)); w.U8((int)tdsVersion);
            w.BVarChar("Microsoft SQL Server");
            // This is fixed whatever TDS version was negotiated; SQL Server reports its own build.
            w.U8(11); w.U8(0); w.U8(0x08); w.U8(0x34);      // 11.0.2100
        });

        public void Done(byte token, ushort status, ushort curCmd, long count)
        {
            U8(token); U16(status); U16(curCmd); I64(count);
        }

        public void Error(int number, string message, byte cls = 16) => Token(0xAA, w =>
        {
            w.I32(number); w.U8(1); w.U8(cls);
            w.UsVarChar(message.Length > 4000 ? message.Substring(0, 4000) : message);
            // State and line number are always 1 and the procedure name is always empty, unlike
            // SQL Server's actual values.
            w.BVarChar("SqlServerStandIn"); w.BVarChar(""); w.I32(1);
        });

        public void ReturnStatus(int value) { U8(0x79); I32(value); }

        public void ReturnValue(int ordinal, string name, TypeInfo type, object value)
        {
            U8(0xAC); U16(ordinal); BVarChar(name); U8(0x01); I32(0); U16(0x0001);
            TypeInfoOut(type); ValueOut(type, value);
        }

        public void ColMetadata(IList<(string Name, TypeInfo Type)> columns)
        {
            U8(0x81); U16(columns.Count);
            foreach (var c in columns)
            {
                // Every column is flagged nullable, unlike SQL Server, which reports each column's
                // real nullability.
                I32(0); U16(0x0001 | 0x0008);     // user type; nullable, updatable-unknown
                TypeInfoOut(c.Type);
                BVarChar(c.Name);
            }
        }

        public void Row(IList<TypeInfo> types, object[] values)
        {
            U8(0xD1);
            for (int i = 0; i < types.Count; i++) ValueOut(types[i], values[i]);
        }

        void TypeInfoOut(TypeInfo t)
        {
            // Every column goes out as INTN, NVARCHAR, VARBINARY, 8-byte MONEYN or 8-byte
            // DATETIMN, while SQL Server announces each column's declared type, e.g. VARCHAR,
            // SMALLMONEY, DATE or DATETIME2.
            switch (t.Kind)
            {
                case Kind.Int: U8(0x26); U8(t.Size); break;
                case Kind.Bit: U8(0x68); U8(1); break;
                case Kind.Float: U8(0x6D); U8(t.Size == 4 ? 4 : 8); break;
                case Kind.Money: U8(0x6E); U8(8); break;
                // The length is always 17 bytes here; SQL Server picks 5, 9, 13 or 17 bytes from
                // the precision.
                case Kind.Decimal: U8(0x6A); U8(17); U8(t.Precision); U8(t.Scale); break;
                case Kind.DateTime: U8(0x6F); U8(8); break;
                case Kind.Guid: U8(0x24); U8(16); break;
                case Kind.String: U8(0xE7); U16(t.Size > 0 && t.Size <= 4000 ? t.Size * 2 : 0xFFFF); Bytes(Collation); break;
                case Kind.Binary: U8(0xA5); U16(t.Size > 0 && t.Size <= 8000 ? t.Size : 0xFFFF); break;
            }
        }

        void ValueOut(TypeInfo t, object v)
        {
            bool plp = (t.Kind == Kind.String && !(t.Size > 0 && t.Size <= 4000)) || (t.Kind == Kind.Binary && !(t.Size > 0 && t.Size <= 8000));
            if (v == null || v is DBNull)
            {
                if (plp) I64(-1);
                else if (t.Kind == Kind.String || t.Kind == Kind.Binary) U16(0xFFFF);
                else U8(0);
                return;
            }
            switch (t.Kind)
            {
                case Kind.Int:
                    {
                        long l = Convert.ToInt64(v);
                        U8(t.Size);
                        if (t.Size == 1) U8((byte)l); else if (t.Size == 2) U16((short)l); else if (t.Size == 4) I32((int)l); else I64(l);
                        break;
                    }
                case Kind.Bit: U8(1); U8(Convert.ToBoolean(v) ? 1 : 0); break;
                case Kind.Float:
                    if (t.Size == 4) { U8(4); Bytes(BitConverter.GetBytes(Convert.ToSingle(v))); }
                    else { U8(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(v))); }
                    break;
                case Kind.Money:
                    {
                        long units = (long)Math.Round(Convert.ToDecimal(v) * 10000m);
                        U8(8); I32((int)(units >> 32)); I32((int)units);
                        break;
                    }
                case Kind.Decimal:
                    {
                        decimal d = Convert.ToDecimal(v);
                        var bits = decimal.GetBits(d);
                        int scale = (bits[3] >> 16) & 0xFF;
                        var mag = (new BigInteger((uint)bits[2]) << 64) | (new BigInteger((uint)bits[1]) << 32) | (uint)bits[0];
                        if (scale < t.Scale) mag *= BigInteger.Pow(10, t.Scale - scale);
                        else if (scale > t.Scale) mag = BigInteger.Divide(mag + BigInteger.Pow(10, scale - t.Scale) / 2, BigInteger.Pow(10, scale - t.Scale));
                        var bytes = new byte[16];
                        var m = mag.ToByteArray(isUnsigned: true);
                        Array.Copy(m, bytes, Math.Min(16, m.Length));
                        U8(17); U8(d < 0 ? 0 : 1); Bytes(bytes);
                        break;
                    }
                case Kind.DateTime:
                    {
                        DateTime dt = v is DateTimeOffset o ? o.LocalDateTime : Convert.ToDateTime(v);
                        // UTC values are shifted to local time here; SQL Server applies no time
                        // zone conversion to DATETIME values.
                        if (dt.Kind == DateTimeKind.Utc) dt = dt.ToLocalTime();
                        int days = (dt.Date - new DateTime(1900, 1, 1)).Days;
                        long ticks = (long)Math.Round(dt.TimeOfDay.Ticks * 3 / 100000.0);
                        if (ticks >= 25920000) { days++; ticks -= 25920000; }
                        U8(8); I32(days); I32((int)(uint)ticks);
                        break;
                    }
                case Kind.Guid: U8(16); Bytes(((Guid)v).ToByteArray()); break;
                case Kind.String:
                case Kind.Binary:
                    {
                        byte[] b = t.Kind == Kind.Binary ? (byte[])v : Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                        if (!plp) { U16(b.Length); Bytes(b); break; }
                        I64(b.Length);
                        if (b.Length > 0) { I32(b.Length); Bytes(b); }
                        I32(0);
                        break;
                    }
            }
        }
    }
}
