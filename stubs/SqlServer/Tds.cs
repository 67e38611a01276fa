// Stand-in for SQL Server used for runs and tests: TDS packet framing, payload reading and token writing,
// after the MS-TDS specification (TDS 7.4 as spoken by SQL Server 2012 and later).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SelsaRen.Stubs.SqlServer
{
    internal static class PacketType
    {
        public const byte SqlBatch = 1, Rpc = 3, Reply = 4, Attention = 6, Login7 = 16, PreLogin = 18;
    }

    internal sealed class TdsMessage
    {
        public byte Type;
        public byte Status;
        public byte[] Data;
        public bool ResetConnection { get { return (Status & 0x18) != 0; } }
    }

    /// <summary>Reads whole messages (packets joined up to EOM) and writes messages split into packets.</summary>
    internal sealed class TdsChannel
    {
        readonly Stream stream;
        public int PacketSize = 4096;
        public ushort Spid;
        byte packetId;

        public TdsChannel(Stream stream) { this.stream = stream; }

        public TdsMessage Read()
        {
            var header = new byte[8];
            var body = new MemoryStream();
            TdsMessage message = null;
            while (true)
            {
                if (!ReadExactly(header)) return null;
                int length = (header[2] << 8) | header[3];
                if (length < 8) throw new InvalidDataException("TDS packet length " + length);
                var payload = new byte[length - 8];
                if (!ReadExactly(payload)) return null;
                if (message == null) message = new TdsMessage { Type = header[0], Status = header[1] };
                body.Write(payload, 0, payload.Length);
                if ((header[1] & 0x01) != 0) { message.Data = body.ToArray(); return message; }
            }
        }

        bool ReadExactly(byte[] buffer)
        {
            int done = 0;
            while (done < buffer.Length)
            {
                int n = stream.Read(buffer, done, buffer.Length - done);
                if (n <= 0) return false;
                done += n;
            }
            return true;
        }

        public void Write(byte type, byte[] data)
        {
            int room = PacketSize - 8, offset = 0;
            do
            {
                int n = Math.Min(room, data.Length - offset);
                bool last = offset + n >= data.Length;
                var packet = new byte[n + 8];
                packet[0] = type;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                packet[4] = (byte)(Spid >> 8);
                packet[5] = (byte)Spid;
                packet[6] = ++packetId;
                Buffer.BlockCopy(data, offset, packet, 8, n);
                stream.Write(packet, 0, packet.Length);
                offset += n;
            } while (offset < data.Length);
            stream.Flush();
        }
    }

    /// <summary>Little-endian reader over a message payload.</summary>
    internal sealed class PayloadReader
    {
        readonly byte[] data;
        public int Position;

        public PayloadReader(byte[] data, int position) { this.data = data; Position = position; }

        public bool AtEnd { get { return Position >= data.Length; } }
        public byte Peek() { return data[Position]; }
        public byte Byte() { Need(1); return data[Position++]; }
        public ushort UInt16() { Need(2); Position += 2; return (ushort)(data[Position - 2] | data[Position - 1] << 8); }
        public uint UInt32() { Need(4); Position += 4; return BitConverter.ToUInt32(data, Position - 4); }
        public ulong UInt64() { Need(8); Position += 8; return BitConverter.ToUInt64(data, Position - 8); }
        public byte[] Bytes(int count) { Need(count); var b = new byte[count]; Buffer.BlockCopy(data, Position, b, 0, count); Position += count; return b; }
        public string Unicode(int chars) { Need(chars * 2); Position += chars * 2; return Encoding.Unicode.GetString(data, Position - chars * 2, chars * 2); }
        public string BVarChar() { return Unicode(Byte()); }

        void Need(int count)
        {
            if (count < 0 || Position + count > data.Length) throw new InvalidDataException("TDS payload ends early");
        }

        /// <summary>Skips ALL_HEADERS (TDS 7.2+) at the start of a SQL batch or RPC request.</summary>
        public void SkipAllHeaders()
        {
            if (data.Length - Position < 4) return;
            uint total = BitConverter.ToUInt32(data, Position);
            if (total >= 4 && total <= data.Length - Position) Position += (int)total;
        }
    }

    /// <summary>Column of a result set: nvarchar(128) or int.</summary>
    internal sealed class Column
    {
        public string Name;
        public bool IsInt;
        public Column(string name, bool isInt) { Name = name ?? ""; IsInt = isInt; }
    }

    /// <summary>Builds a reply payload out of tokens (MS-TDS 2.2.7).</summary>
    internal sealed class TokenWriter
    {
        public const ushort DoneFinal = 0x00, DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;
        public const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;

        readonly MemoryStream ms = new MemoryStream();

        public int Length { get { return (int)ms.Length; } }
        public byte[] ToArray() { return ms.ToArray(); }

        public void Byte(int b) { ms.WriteByte((byte)b); }
        public void UInt16(int v) { Byte(v); Byte(v >> 8); }
        public void Int32(int v) { UInt16(v); UInt16(v >> 16); }
        public void Int64(long v) { Int32((int)v); Int32((int)(v >> 32)); }
        public void Bytes(byte[] b) { ms.Write(b, 0, b.Length); }
        public void Unicode(string s) { Bytes(Encoding.Unicode.GetBytes(s)); }
        public void BVarChar(string s) { Byte(s.Length); Unicode(s); }
        public void USVarChar(string s) { UInt16(s.Length); Unicode(s); }

        void Token(byte token, TokenWriter body)
        {
            Byte(token);
            UInt16(body.Length);
            Bytes(body.ToArray());
        }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            var body = new TokenWriter();
            body.Byte(type);
            body.BVarChar(newValue);
            body.BVarChar(oldValue);
            Token(0xE3, body);
        }

        public void EnvChangeCollation(byte[] collation)
        {
            var body = new TokenWriter();
            body.Byte(7);
            body.Byte(collation.Length);
            body.Bytes(collation);
            body.Byte(0);
            Token(0xE3, body);
        }

        public void Message(bool error, int number, int state, int severity, string text, string serverName)
        {
            var body = new TokenWriter();
            body.Int32(number);
            body.Byte(state);
            body.Byte(severity);
            body.USVarChar(text);
            body.BVarChar(serverName);
            body.BVarChar("");
            // The line number is always 1 and the procedure name empty, whereas SQL Server reports
            // the line of the batch or procedure that raised the message.
            body.Int32(1);
            Token((byte)(error ? 0xAA : 0xAB), body);
        }

        public void LoginAck(uint tdsVersion, string programName, int[] version)
        {
            var body = new TokenWriter();
            body.Byte(1); // SQL_TSQL
            body.Byte((int)(tdsVersion >> 24)); body.Byte((int)(tdsVersion >> 16)); body.Byte((int)(tdsVersion >> 8)); body.Byte((int)tdsVersion);
            body.BVarChar(programName);
            body.Byte(version[0]); body.Byte(version[1]); body.Byte(version[2] >> 8); body.Byte(version[2]);
            Token(0xAD, body);
        }

        public void DoneToken(byte token, int status, int currentCommand, long rowCount)
        {
            Byte(token);
            UInt16(status);
            UInt16(currentCommand);
            Int64(rowCount);
        }

        public void ReturnStatus(int value)
        {
            Byte(0x79);
            Int32(value);
        }

        public void ColMetaData(IList<Column> columns, byte[] collation)
        {
            Byte(0x81);
            UInt16(columns.Count);
            foreach (var c in columns)
            {
                Int32(0);       // UserType
                // Every column is declared nullable, and every text column as nvarchar(128) in the
                // given collation, whereas SQL Server describes each column's real type, length
                // and nullability, for example name in sys.databases as a non-nullable sysname.
                UInt16(0x0001); // Flags: nullable
                if (c.IsInt) { Byte(0x26); Byte(4); } // INTN(4)
                else { Byte(0xE7); UInt16(256); Bytes(collation); } // NVARCHAR(128)
                BVarChar(c.Name);
            }
        }

        public void Row(IList<Column> columns, object[] values)
        {
            Byte(0xD1);
            for (int i = 0; i < columns.Count; i++)
            {
                var v = values[i];
                if (columns[i].IsInt)
                {
                    if (v == null) Byte(0);
                    else { Byte(4); Int32(Convert.ToInt32(v)); }
                }
                else if (v == null) UInt16(0xFFFF);
                else
                {
                    var b = Encoding.Unicode.GetBytes(Convert.ToString(v));
                    UInt16(b.Length);
                    Bytes(b);
                }
            }
        }
    }
}
