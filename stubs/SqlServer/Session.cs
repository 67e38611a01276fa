// Stand-in for SQL Server used for runs and tests: one client connection — PRELOGIN, LOGIN7, SQL batches,
// RPC (sp_executesql) and attention, after MS-TDS.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace SelsaRen.Stubs.SqlServer
{
    internal sealed class Session
    {
        readonly TcpClient client;
        readonly string cataloguePath;
        readonly ushort spid;
        TdsChannel channel;
        uint tdsVersion = 0x74000004;
        Database loginDatabase;

        public Catalogue Catalogue;
        public Login Login;
        public Database Database;

        public Session(TcpClient client, string cataloguePath, ushort spid)
        {
            this.client = client;
            this.cataloguePath = cataloguePath;
            this.spid = spid;
        }

        public void Run()
        {
            try
            {
                using (client)
                {
                    Catalogue = Catalogue.Load(cataloguePath);
                    channel = new TdsChannel(client.GetStream()) { Spid = spid };
                    TdsMessage m;
                    while ((m = channel.Read()) != null)
                    {
                        if (Login == null)
                        {
                            bool goOn = m.Type == PacketType.PreLogin ? PreLogin(m) : m.Type == PacketType.Login7 && Login7(m);
                            if (!goOn) return;
                        }
                        else if (m.Type == PacketType.Attention)
                            Reply(w => w.DoneToken(TokenWriter.Done, TokenWriter.DoneAttention, 0, 0));
                        else if (m.Type == PacketType.SqlBatch || m.Type == PacketType.Rpc)
                        {
                            // Only the current database is put back here when the client asks for
                            // a connection reset; SQL Server also restores SET options, drops
                            // temporary tables and clears other session state.
                            if (m.ResetConnection) Database = loginDatabase;
                            Request(m);
                        }
                        else
                            Reply(w => Finish(w, Outcome.Error(4002, 16, "The SQL Server stand-in does not serve TDS packet type " + m.Type + "."), false, 0));
                    }
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            catch (Exception e) { Console.Error.WriteLine("SQL Server stand-in: connection ended: " + e.Message); }
        }

        void Reply(Action<TokenWriter> build)
        {
            var w = new TokenWriter();
            build(w);
            channel.Write(PacketType.Reply, w.ToArray());
        }

        // PRELOGIN (MS-TDS 2.2.6.5): option tokens (type, offset, length, big-endian) ended by 0xFF, then the data.
        bool PreLogin(TdsMessage m)
        {
            var d = m.Data;
            byte encryption = 0;
            for (int pos = 0; pos + 5 <= d.Length && d[pos] != 0xFF; pos += 5)
            {
                int offset = (d[pos + 1] << 8) | d[pos + 2], length = (d[pos + 3] << 8) | d[pos + 4];
                if (d[pos] == 1 && length >= 1 && offset < d.Length) encryption = d[offset];
            }
            var v = Catalogue.VersionParts();
            var options = new List<KeyValuePair<byte, byte[]>>
            {
                new KeyValuePair<byte, byte[]>(0, new[] { (byte)v[0], (byte)v[1], (byte)(v[2] >> 8), (byte)v[2], (byte)0, (byte)0 }), // VERSION
                new KeyValuePair<byte, byte[]>(1, new byte[] { 2 }), // ENCRYPTION: ENCRYPT_NOT_SUP
                new KeyValuePair<byte, byte[]>(2, new byte[] { 0 }), // INSTOPT: instance matches
                new KeyValuePair<byte, byte[]>(3, new byte[0]),      // THREADID
                new KeyValuePair<byte, byte[]>(4, new byte[] { 0 }), // MARS off
            };
            var w = new TokenWriter();
            int dataOffset = options.Count * 5 + 1;
            foreach (var o in options)
            {
                w.Byte(o.Key);
                w.Byte(dataOffset >> 8); w.Byte(dataOffset);
                w.Byte(o.Value.Length >> 8); w.Byte(o.Value.Length);
                dataOffset += o.Value.Length;
            }
            w.Byte(0xFF);
            foreach (var o in options) w.Bytes(o.Value);
            channel.Write(PacketType.Reply, w.ToArray());
            // ENCRYPT_ON (1) or ENCRYPT_REQ (3): the client insists on encryption, which is not served.
            return encryption != 1 && encryption != 3;
        }

        // LOGIN7 (MS-TDS 2.2.6.4): 94-byte fixed part with offset/length pairs into the variable part.
        bool Login7(TdsMessage m)
        {
            var d = m.Data;
            if (d.Length < 94) return false;
            uint clientVersion = BitConverter.ToUInt32(d, 4);
            if (clientVersion < 0x72000000) return false; // TDS before 7.2 is not served
            if (clientVersion < tdsVersion) tdsVersion = clientVersion;
            int packetSize = BitConverter.ToInt32(d, 8);
            if (packetSize <= 0) packetSize = 4096;
            packetSize = Math.Max(512, Math.Min(32767, packetSize));
            bool integrated = (d[25] & 0x80) != 0 || BitConverter.ToUInt16(d, 80) != 0;
            string user = Field(d, 40, false), password = Field(d, 44, true), database = Field(d, 68, false);

            var w = new TokenWriter();
            var login = Catalogue.FindLogin(user);
            // Windows authentication is refused for every client, before the user name is even
            // checked; SQL Server would accept it through SSPI when the Windows account has a
            // login.
            if (integrated)
                return LoginFailed(w, 18452, "Login failed. The login is from an untrusted domain and cannot be used with Windows authentication.");
            if (login == null || login.Password != password)
                return LoginFailed(w, 18456, "Login failed for user '" + user + "'.");
            var db = Catalogue.FindDatabase(string.IsNullOrEmpty(database) ? "master" : database);
            if (db == null || !Catalogue.HasAccess(login, db))
            {
                w.Message(true, 4060, 1, 11, "Cannot open database \"" + (string.IsNullOrEmpty(database) ? "master" : database) + "\" requested by the login. The login failed.", Catalogue.ServerName);
                return LoginFailed(w, 18456, "Login failed for user '" + user + "'.");
            }

            Login = login;
            Database = loginDatabase = db;
            w.EnvChange(1, db.Name, "master");
            w.Message(false, 5701, 2, 0, "Changed database context to '" + db.Name + "'.", Catalogue.ServerName);
            w.EnvChange(2, "us_english", "");
            w.Message(false, 5703, 1, 0, "Changed language setting to us_english.", Catalogue.ServerName);
            w.EnvChangeCollation(Catalogue.CollationBytes(db.Collation));
            w.LoginAck(tdsVersion, "Microsoft SQL Server", Catalogue.VersionParts());
            w.EnvChange(4, packetSize.ToString(), "4096");
            w.DoneToken(TokenWriter.Done, TokenWriter.DoneFinal, 0, 0);
            channel.Write(PacketType.Reply, w.ToArray());
            channel.PacketSize = packetSize;
            return true;
        }

        bool LoginFailed(TokenWriter w, int number, string text)
        {
            w.Message(true, number, 1, 14, text, Catalogue.ServerName);
            w.DoneToken(TokenWriter.Done, TokenWriter.DoneError, 0, 0);
            channel.Write(PacketType.Reply, w.ToArray());
            return false;
        }

        static string Field(byte[] d, int at, bool password)
        {
            int offset = BitConverter.ToUInt16(d, at), chars = BitConverter.ToUInt16(d, at + 2);
            if (chars == 0 || offset + chars * 2 > d.Length) return "";
            var bytes = new byte[chars * 2];
            Buffer.BlockCopy(d, offset, bytes, 0, bytes.Length);
            if (password)
                for (int i = 0; i < bytes.Length; i++)
                {
                    int b = bytes[i] ^ 0xA5; // the client swapped nibbles then XORed with 0xA5: undo in reverse order
                    bytes[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
                }
            return Encoding.Unicode.GetString(bytes);
        }

        void Request(TdsMessage m)
        {
            var r = new PayloadReader(m.Data, 0);
            r.SkipAllHeaders();
            bool rpc = m.Type == PacketType.Rpc;
            Outcome outcome;
            try
            {
                if (!rpc) outcome = Statements.Run(this, r.Unicode((m.Data.Length - r.Position) / 2), new Dictionary<string, object>());
                else outcome = Rpc(r);
            }
            catch (Exception e) when (e is InvalidDataException || e is NotSupportedException)
            {
                outcome = Outcome.Error(8009, 16, "The SQL Server stand-in could not read the request: " + e.Message);
            }
            Reply(w => Body(w, outcome, rpc));
        }

        // RPC request (MS-TDS 2.2.6.6): procedure name or id, option flags, then parameters.
        Outcome Rpc(PayloadReader r)
        {
            ushort nameLength = r.UInt16();
            string procedure = nameLength == 0xFFFF ? null : r.Unicode(nameLength);
            int procId = procedure == null ? r.UInt16() : 0;
            r.UInt16(); // option flags
            var values = new List<KeyValuePair<string, object>>();
            while (!r.AtEnd && r.Peek() != 0x80 && r.Peek() != 0xFE && r.Peek() != 0xFF)
            {
                string name = r.BVarChar();
                r.Byte(); // status flags
                values.Add(new KeyValuePair<string, object>(name, ParameterValue(r)));
            }
            var bare = (procedure ?? "").Replace("[", "").Replace("]", "");
            // Procedure id 10 is sp_executesql in the TDS list of well-known procedures; any other
            // name or id gets error 2812, where SQL Server would run the procedure if it exists.
            if (procId != 10 && !Catalogue.Names.Equals(bare, "sp_executesql") && !Catalogue.Names.Equals(bare, "sys.sp_executesql"))
                return Outcome.Error(2812, 16, "Could not find stored procedure '" + (procedure ?? "#" + procId) + "'.");
            if (values.Count == 0 || !(values[0].Value is string))
                return Outcome.Error(214, 16, "Procedure expects parameter '@statement' of type 'ntext/nchar/nvarchar'.");
            var parameters = new Dictionary<string, object>(Catalogue.Names);
            // The second parameter, the declaration string, is skipped unread, so declared types
            // are not checked against the values as SQL Server does; names match
            // case-insensitively and get a leading @ when it is missing.
            foreach (var p in values.Skip(2))
                parameters[p.Key.StartsWith("@") ? p.Key : "@" + p.Key] = p.Value;
            return Statements.Run(this, (string)values[0].Value, parameters);
        }

        // TYPE_INFO and value of an RPC parameter (MS-TDS 2.2.5.4 - 2.2.5.6).
        static object ParameterValue(PayloadReader r)
        {
            byte type = r.Byte();
            switch (type)
            {
                case 0x1F: return null;                          // NULLTYPE
                case 0x30: return (int)r.Byte();                 // INT1
                case 0x32: return r.Byte() != 0;                 // BIT
                case 0x34: return (int)(short)r.UInt16();        // INT2
                case 0x38: return (int)r.UInt32();               // INT4
                case 0x7F: return (long)r.UInt64();              // INT8
                case 0x3A: case 0x3B: case 0x7A: return r.Bytes(4);
                case 0x3C: case 0x3D: case 0x3E: return r.Bytes(8);
                case 0x26:                                       // INTN
                {
                    r.Byte();
                    int length = r.Byte();
                    if (length == 0) return null;
                    if (length == 1) return (int)r.Byte();
                    if (length == 2) return (int)(short)r.UInt16();
                    if (length == 4) return (int)r.UInt32();
                    return (long)r.UInt64();
                }
                case 0x68:                                       // BITN
                {
                    r.Byte();
                    int length = r.Byte();
                    return length == 0 ? null : (object)(r.Bytes(length)[0] != 0);
                }
                case 0x24: case 0x6D: case 0x6E: case 0x6F: case 0x2F: case 0x27: case 0x2D: case 0x25:
                    r.Byte();
                    return ByteLengthValue(r);
                case 0x37: case 0x3F: case 0x6A: case 0x6C:      // decimal/numeric: length, precision, scale
                    r.Bytes(3);
                    return ByteLengthValue(r);
                case 0x28: return ByteLengthValue(r);            // DATEN
                case 0x29: case 0x2A: case 0x2B:                 // TIMEN, DATETIME2N, DATETIMEOFFSETN: scale
                    r.Byte();
                    return ByteLengthValue(r);
                case 0xA5: case 0xA7: case 0xAD: case 0xAF: case 0xE7: case 0xEF:
                {
                    int max = r.UInt16();
                    if (type != 0xA5 && type != 0xAD) r.Bytes(5); // collation
                    byte[] raw;
                    if (max == 0xFFFF) raw = PartiallyLengthPrefixed(r);
                    else { int length = r.UInt16(); raw = length == 0xFFFF ? null : r.Bytes(length); }
                    return Decode(type, raw);
                }
                case 0x22: case 0x23: case 0x63:                 // IMAGE, TEXT, NTEXT
                {
                    r.UInt32();
                    if (type != 0x22) r.Bytes(5);
                    uint length = r.UInt32();
                    return Decode(type, length == 0xFFFFFFFF ? null : r.Bytes((int)length));
                }
                // Types missing from this switch, such as XML (0xF1), sql_variant (0x62), CLR UDTs
                // (0xF0) or table-valued parameters (0xF3), end in an error 8009 reply through
                // Request, whereas SQL Server accepts them.
                default:
                    throw new NotSupportedException("parameter type 0x" + type.ToString("X2") + " is not served");
            }
        }

        static object ByteLengthValue(PayloadReader r)
        {
            int length = r.Byte();
            return length == 0 ? null : r.Bytes(length);
        }

        static byte[] PartiallyLengthPrefixed(PayloadReader r)
        {
            if (r.UInt64() == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            uint chunk;
            while ((chunk = r.UInt32()) != 0)
            {
                var b = r.Bytes((int)chunk);
                ms.Write(b, 0, b.Length);
            }
            return ms.ToArray();
        }

        static object Decode(byte type, byte[] raw)
        {
            if (raw == null) return null;
            if (type == 0xE7 || type == 0xEF || type == 0x63) return Encoding.Unicode.GetString(raw);
            // Non-Unicode text is widened byte by byte, so bytes 0x80 to 0xFF become the Latin-1
            // characters with those codes; SQL Server decodes them with the code page of the
            // collation sent with the parameter, which is skipped above.
            if (type == 0xA7 || type == 0xAF || type == 0x23) return new string(raw.Select(b => (char)b).ToArray());
            return raw;
        }

        void Body(TokenWriter w, Outcome outcome, bool rpc)
        {
            long rows = 0;
            if (outcome.ErrorNumber != 0)
                w.Message(true, outcome.ErrorNumber, 1, outcome.ErrorClass, outcome.ErrorText, Catalogue.ServerName);
            else if (outcome.UseDatabase != null)
            {
                var old = Database.Name;
                Database = outcome.UseDatabase;
                w.EnvChange(1, Database.Name, old);
                w.Message(false, 5701, 1, 0, "Changed database context to '" + Database.Name + "'.", Catalogue.ServerName);
                w.EnvChangeCollation(Catalogue.CollationBytes(Database.Collation));
            }
            else
            {
                w.ColMetaData(outcome.Columns, Catalogue.CollationBytes(Database.Collation));
                foreach (var row in outcome.Rows) w.Row(outcome.Columns, row);
                rows = outcome.Rows.Count;
            }
            Finish(w, outcome, rpc, rows);
        }

        static void Finish(TokenWriter w, Outcome outcome, bool rpc, long rows)
        {
            bool error = outcome.ErrorNumber != 0;
            int status = error ? TokenWriter.DoneError : outcome.Columns != null ? TokenWriter.DoneCount : 0;
            int command = outcome.Columns != null ? 0xC1 : 0; // 0xC1: SELECT
            if (!rpc)
            {
                w.DoneToken(TokenWriter.Done, status, command, rows);
                return;
            }
            w.DoneToken(TokenWriter.DoneInProc, status | TokenWriter.DoneMore, command, rows);
            w.ReturnStatus(error ? -6 : 0);
            w.DoneToken(TokenWriter.DoneProc, error ? TokenWriter.DoneError : 0, 0xE0, 0);
        }
    }
}
