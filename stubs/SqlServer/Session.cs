// Stand-in for SQL Server: one client connection speaking TDS 7.4 (MS-TDS): PRELOGIN without
// encryption, LOGIN7 (any login), SQL batch, RPC, transaction manager requests, bulk load and
// attention. Written from the MS-TDS protocol documentation.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Galritec.Stubs.SqlServer
{
    /// <summary>
    /// Each connection runs through Run: Receive joins the packets of one message, Handle
    /// dispatches on the packet type, Reader decodes the request, and Reply builds the token stream
    /// that Send splits into packets of the size the login asked for. Unlike a real server,
    /// requests are journaled rather than executed, and the only result sets come from the CSV
    /// tables. Transaction state is kept per session, but transaction ids come from a counter
    /// shared by all sessions.
    /// </summary>
    public class Session
    {
        private static long _lastTransaction;
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
        private readonly Stream _stream;
        private int _packetSize = 4096;
        private long _transaction;
        private string _bulkTable;

        public Session(TcpClient client)
        {
            _stream = client.GetStream();
        }

        public void Run()
        {
            try
            {
                byte type;
                byte[] message;
                while ((message = Receive(out type)) != null)
                {
                    var reply = new Reply();
                    try
                    {
                        Handle(type, new Reader(message), reply);
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine(e);
                        reply = new Reply();
                        // Every failure goes back as error 50000, state 1, class 16, carrying the
                        // exception text; a real server sends the number and class of the specific
                        // error.
                        reply.Error(e.Message);
                        reply.Done(0xFD, 0x02, 0, 0);
                    }
                    Send(reply.ToArray());
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                _stream.Dispose();
            }
        }

        private byte[] Receive(out byte type)
        {
            var message = new MemoryStream();
            while (true)
            {
                var header = ReadExactly(8);
                type = header == null ? (byte)0 : header[0];
                var body = header == null ? null : ReadExactly((header[2] << 8 | header[3]) - 8);
                if (body == null)
                    return null;
                message.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0)
                    return message.ToArray();
            }
        }

        private byte[] ReadExactly(int count)
        {
            var buffer = new byte[count];
            for (int read = 0, n; read < count; read += n)
                if ((n = _stream.Read(buffer, read, count - read)) == 0)
                    return null;
            return buffer;
        }

        private void Send(byte[] data)
        {
            byte id = 1;
            int offset = 0;
            do
            {
                int n = Math.Min(_packetSize - 8, data.Length - offset);
                var packet = new byte[n + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(offset + n == data.Length ? 0x01 : 0x00);
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                packet[6] = id++;
                Buffer.BlockCopy(data, offset, packet, 8, n);
                _stream.Write(packet, 0, packet.Length);
                offset += n;
            } while (offset < data.Length);
        }

        private void Handle(byte type, Reader p, Reply r)
        {
            switch (type)
            {
                case 0x12: // PRELOGIN: VERSION 12.0, ENCRYPTION = not supported, INSTOPT, MARS off
                    r.Bytes(0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF, 12, 0, 0, 0, 0, 0, 2, 0, 0);
                    break;
                case 0x10: // LOGIN7
                    int size = BitConverter.ToInt32(p.Data, 8);
                    p.Pos = BitConverter.ToUInt16(p.Data, 68);
                    string database = p.Unicode(BitConverter.ToUInt16(p.Data, 70));
                    // The requested database is taken as current without checking that it exists,
                    // whereas a real server refuses a login to an unknown database.
                    r.EnvChange(1, database == "" ? "master" : database, "master");
                    r.EnvChange(7, Collation, new byte[0]);
                    // The server version in the login acknowledgement is always 12.0, whatever the
                    // client asks for.
                    r.LoginAck();
                    if (size > 0)
                        r.EnvChange(4, (_packetSize = size).ToString(), "4096");
                    r.Done(0xFD, 0, 0, 0);
                    break;
                case 0x01: // SQL batch
                    p.SkipHeaders();
                    Batch(p.Unicode((p.Data.Length - p.Pos) / 2), r);
                    break;
                case 0x03: // RPC
                    p.SkipHeaders();
                    while (p.Pos < p.Data.Length)
                        Rpc(p, r);
                    break;
                case 0x0E: // transaction manager request
                    p.SkipHeaders();
                    Transaction(p, r);
                    break;
                case 0x07: // bulk load data
                    BulkRows(p, r);
                    break;
                case 0x06: // attention: acknowledged
                    r.Done(0xFD, 0x20, 0, 0);
                    break;
                default:
                    r.Done(0xFD, 0, 0, 0);
                    break;
            }
        }

        private void Batch(string text, Reply r)
        {
            Program.Journal(text);
            // Only the table name of INSERT BULK is kept; its column list and options are ignored,
            // and the columns are taken from the metadata of the bulk load packet instead.
            var bulk = Regex.Match(text, @"^\s*insert\s+bulk\s+([^\s(]+)", RegexOptions.IgnoreCase);
            if (bulk.Success)
            {
                _bulkTable = bulk.Groups[1].Value;
                r.Done(0xFD, 0, 0, 0);
            }
            else if (text.IndexOf("sp_tablecollations", StringComparison.OrdinalIgnoreCase) >= 0)
                BulkMetadata(Program.FindFrom(text), r);
            else
                Answer(text, 0xFD, false, r);
        }

        private void Answer(string text, byte doneToken, bool more, Reply r)
        {
            var table = Program.LoadTable(Program.FindFrom(text));
            if (table != null)
                r.Table(table);
            r.Done(doneToken, (ushort)((more ? 0x01 : 0) | 0x10), (ushort)(table != null ? 0xC1 : 0), table?.Rows.Count ?? 0);
        }

        /// <summary>
        /// SqlBulkCopy's first query: @@trancount, the destination's columns (from its CSV) and
        /// their collations (none, so the server's default).
        /// </summary>
        private void BulkMetadata(string name, Reply r)
        {
            var table = Program.LoadTable(name);
            if (table == null)
            {
                r.Error("SqlServerStandIn: " + name + ".csv is missing; its first line gives the columns of " + name);
                r.Done(0xFD, 0x02, 0, 0);
                return;
            }
            var tranCount = new Table(new[] { "" }, 'i');
            // @@trancount is only ever 0 or 1 here, because nesting is not counted; a real server
            // reports the nesting depth.
            tranCount.Rows.Add(new object[] { _transaction != 0 ? 1 : 0 });
            r.Table(tranCount);
            r.Done(0xFD, 0x11, 0xC1, 1);
            table.Rows.Clear();
            r.Table(table);
            r.Done(0xFD, 0x11, 0xC1, 0);
            var collations = new Table(new[] { "colid", "name", "tds_collation_100", "collation_100" }, 'i', 's', 's', 's');
            collations.Rows.AddRange(table.Names.Select((n, i) => new object[] { i + 1, n, null, null }));
            r.Table(collations);
            r.Done(0xFD, 0x10, 0xC1, collations.Rows.Count);
        }

        private void Rpc(Reader p, Reply r)
        {
            int length = p.UShort();
            string name = length != 0xFFFF ? p.Unicode(length) : p.UShort() == 10 ? "sp_executesql" : "sp_procid" + BitConverter.ToUInt16(p.Data, p.Pos - 2);
            p.UShort(); // option flags
            string text = name;
            var values = new List<string>();
            while (p.Pos < p.Data.Length && !(p.Data[p.Pos] is 0x80 or 0xFE or 0xFF))
            {
                string parameter = p.Unicode(p.Byte());
                p.Byte(); // status flags
                var value = p.Value(p.Type());
                if (values.Count == 0 && name == "sp_executesql")
                    text = value as string;
                values.Add((parameter == "" ? "" : parameter + "=") + Program.Format(value));
            }
            Program.Journal(name + " " + string.Join(", ", values));
            if (p.Pos < p.Data.Length)
                p.Byte(); // batch separator
            // No RETURNSTATUS or RETURNVALUE tokens are sent, so clients get no procedure return
            // value and no output parameter values, such as a handle from sp_prepare.
            Answer(text, 0xFE, p.Pos < p.Data.Length, r);
        }

        private void Transaction(Reader p, Reply r)
        {
            int request = p.UShort();
            if (request == 5) // begin: isolation level, name
            {
                p.Byte();
                _transaction = Interlocked.Increment(ref _lastTransaction);
                r.EnvChange(8, BitConverter.GetBytes(_transaction), new byte[0]);
            }
            string name = p.Unicode(p.Byte());
            if ((request == 7 || request == 8) && name == "") // commit / rollback of the whole transaction
            {
                r.EnvChange((byte)(request == 7 ? 9 : 10), new byte[0], BitConverter.GetBytes(_transaction));
                _transaction = 0;
            }
            Program.Journal(((request == 5 ? "BEGIN" : request == 7 ? "COMMIT" : request == 8 ? "ROLLBACK" : "SAVE") + " TRANSACTION " + name).Trim());
            r.Done(0xFD, 0, 0, 0);
        }

        private void BulkRows(Reader p, Reply r)
        {
            p.Byte(); // COLMETADATA
            var types = new Reader.TypeInfo[p.UShort()];
            var names = new string[types.Length];
            for (int i = 0; i < types.Length; i++)
            {
                p.Pos += 6; // user type, flags
                types[i] = p.Type();
                names[i] = p.Unicode(p.Byte());
            }
            long rows = 0;
            for (; p.Byte() == 0xD1; rows++)
            {
                var values = new string[types.Length];
                for (int i = 0; i < types.Length; i++)
                    values[i] = names[i] + "=" + Program.Format(p.Value(types[i]));
                // Bulk-copied rows are only journaled and never added to the CSV, so a later query
                // for the same table does not return them.
                Program.Journal("BULK " + _bulkTable + " " + string.Join(", ", values));
            }
            r.Done(0xFD, 0x10, 0, rows);
        }
    }

    /// <summary>Reads TDS request data (little-endian).</summary>
    public class Reader
    {
        public struct TypeInfo
        {
            public byte Type;
            public int Max;
            public byte Scale;
        }

        public readonly byte[] Data;
        public int Pos;

        public Reader(byte[] data)
        {
            Data = data;
        }

        public byte Byte() => Data[Pos++];
        public int UShort() => Data[Pos++] | Data[Pos++] << 8;
        public byte[] Bytes(int n) => Data.Skip((Pos += n) - n).Take(n).ToArray();
        public string Unicode(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));
        public void SkipHeaders() => Pos += BitConverter.ToInt32(Data, Pos);

        public TypeInfo Type()
        {
            var t = new TypeInfo { Type = Byte() };
            switch (t.Type)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: // INTN, BITN, FLTN, MONEYN, DATETIMN, GUID
                    t.Max = Byte();
                    break;
                case 0x6A: case 0x6C: // DECIMALN, NUMERICN: length, precision, scale
                    t.Max = Byte();
                    Byte();
                    t.Scale = Byte();
                    break;
                case 0x29: case 0x2A: // TIMEN, DATETIME2N
                    t.Scale = Byte();
                    break;
                case 0x28: // DATEN
                    break;
                case 0xA7: case 0xAF: case 0xE7: case 0xEF: // (N)VARCHAR, (N)CHAR: max length, collation
                    t.Max = UShort();
                    Pos += 5;
                    break;
                case 0xA5: case 0xAD: // VARBINARY, BINARY
                    t.Max = UShort();
                    break;
                case 0x22: case 0x23: case 0x63: // IMAGE, TEXT, NTEXT: max length, collation (text types)
                    t.Max = BitConverter.ToInt32(Bytes(4), 0);
                    Pos += t.Type == 0x22 ? 0 : 5;
                    break;
                default:
                    // Types that are not listed above, such as the fixed-length integer types,
                    // xml, sql_variant, user-defined types and table-valued parameters, make the
                    // whole request fail with an error, whereas a real server accepts them.
                    throw new NotSupportedException("SqlServerStandIn: TDS type 0x" + t.Type.ToString("X2"));
            }
            return t;
        }

        public object Value(TypeInfo t)
        {
            byte[] b;
            if (t.Type is 0xA7 or 0xAF or 0xE7 or 0xEF or 0xA5 or 0xAD)
            {
                b = t.Max == 0xFFFF ? Plp() : (t.Max = UShort()) == 0xFFFF ? null : Bytes(t.Max);
                return b == null ? null
                    : t.Type is 0xE7 or 0xEF ? Encoding.Unicode.GetString(b)
                    : t.Type is 0xA7 or 0xAF ? Encoding.GetEncoding(1252).GetString(b) : (object)b;
            }
            if (t.Type is 0x22 or 0x23 or 0x63) // length, then the data; -1: NULL
            {
                int length = BitConverter.ToInt32(Bytes(4), 0);
                b = length < 0 ? null : Bytes(length);
                return b == null ? null : t.Type == 0x63 ? Encoding.Unicode.GetString(b) : t.Type == 0x23 ? Encoding.GetEncoding(1252).GetString(b) : (object)b;
            }
            int n = Byte();
            if (n == 0)
                return null;
            b = Bytes(n);
            switch (t.Type)
            {
                case 0x26:
                    return n == 1 ? b[0] : n == 2 ? BitConverter.ToInt16(b, 0) : n == 4 ? BitConverter.ToInt32(b, 0) : (object)BitConverter.ToInt64(b, 0);
                case 0x68:
                    return b[0] != 0;
                case 0x6D:
                    return n == 4 ? BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                case 0x6E:
                    return (n == 4 ? BitConverter.ToInt32(b, 0) : (long)BitConverter.ToInt32(b, 0) << 32 | BitConverter.ToUInt32(b, 4)) / 10000m;
                case 0x6F:
                    return n == 4 ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2))
                        : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(BitConverter.ToUInt32(b, 4) * 10 / 3.0);
                case 0x6A: case 0x6C: // sign, then the value times 10^scale
                    return new decimal(BitConverter.ToInt32(b, 1), n > 5 ? BitConverter.ToInt32(b, 5) : 0, n > 9 ? BitConverter.ToInt32(b, 9) : 0, b[0] == 0, t.Scale);
                case 0x24:
                    return new Guid(b);
                case 0x28:
                    return Date(b, 0);
                case 0x29:
                    return Time(b, n, t.Scale);
                default: // DATETIME2N: time, then date
                    return Date(b, n - 3).Add(Time(b, n - 3, t.Scale));
            }
        }

        private byte[] Plp()
        {
            if (BitConverter.ToUInt64(Bytes(8), 0) == ulong.MaxValue)
                return null;
            var data = new List<byte>();
            for (int n; (n = BitConverter.ToInt32(Bytes(4), 0)) > 0;)
                data.AddRange(Bytes(n));
            return data.ToArray();
        }

        private static DateTime Date(byte[] b, int at) => new DateTime(1, 1, 1).AddDays(b[at] | b[at + 1] << 8 | b[at + 2] << 16);

        private static TimeSpan Time(byte[] b, int n, byte scale)
        {
            long units = 0;
            for (int i = n - 1; i >= 0; i--)
                units = units << 8 | b[i];
            for (; scale < 7; scale++)
                units *= 10;
            return TimeSpan.FromTicks(units);
        }
    }

    /// <summary>Writes TDS response tokens (little-endian).</summary>
    public class Reply
    {
        private readonly MemoryStream _data = new MemoryStream();
        private readonly BinaryWriter _w;

        public Reply()
        {
            _w = new BinaryWriter(_data, Encoding.Unicode);
        }

        public byte[] ToArray() => _data.ToArray();

        public void Bytes(params byte[] bytes) => _w.Write(bytes);

        private void BVarChar(string s)
        {
            _w.Write((byte)s.Length);
            _w.Write(Encoding.Unicode.GetBytes(s));
        }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            _w.Write((byte)0xE3);
            _w.Write((ushort)(3 + 2 * (newValue.Length + oldValue.Length)));
            _w.Write(type);
            BVarChar(newValue);
            BVarChar(oldValue);
        }

        public void EnvChange(byte type, byte[] newValue, byte[] oldValue)
        {
            _w.Write((byte)0xE3);
            _w.Write((ushort)(3 + newValue.Length + oldValue.Length));
            _w.Write(type);
            _w.Write((byte)newValue.Length);
            _w.Write(newValue);
            _w.Write((byte)oldValue.Length);
            _w.Write(oldValue);
        }

        public void LoginAck()
        {
            const string name = "SqlServerStandIn";
            _w.Write((byte)0xAD);
            _w.Write((ushort)(10 + 2 * name.Length));
            _w.Write((byte)1); // SQL_TSQL
            Bytes(0x74, 0x00, 0x00, 0x04); // TDS 7.4
            BVarChar(name);
            Bytes(12, 0, 0, 0);
        }

        public void Error(string message)
        {
            const string server = "SqlServerStandIn";
            _w.Write((byte)0xAA);
            _w.Write((ushort)(15 + 2 * (message.Length + server.Length)));
            _w.Write(50000);
            Bytes(1, 16); // state, class
            _w.Write((ushort)message.Length);
            _w.Write(Encoding.Unicode.GetBytes(message));
            BVarChar(server);
            BVarChar("");
            _w.Write(0);
        }

        public void Done(byte token, ushort status, ushort command, long count)
        {
            _w.Write(token);
            _w.Write(status);
            _w.Write(command);
            _w.Write(count);
        }

        public void Table(Table t)
        {
            _w.Write((byte)0x81);
            _w.Write((ushort)t.Names.Length);
            for (int c = 0; c < t.Names.Length; c++)
            {
                _w.Write(0); // user type
                // Every column is reported as nullable whatever the CSV holds. Its type is limited
                // to int, decimal(38, scale), datetime, bit or nvarchar(4000) with the fixed
                // collation, while a real server reports the table's actual schema.
                _w.Write((ushort)0x0005); // nullable, updatable
                switch (t.Types[c])
                {
                    case 'i': Bytes(0x26, 4); break;
                    case 'd': Bytes(0x6A, 17, 38, (byte)t.Scales[c]); break;
                    case 't': Bytes(0x6F, 8); break;
                    case 'b': Bytes(0x68, 1); break;
                    default: Bytes(0xE7, 0x40, 0x1F); Bytes(Session.Collation); break; // nvarchar(4000)
                }
                BVarChar(t.Names[c]);
            }
            foreach (var row in t.Rows)
            {
                _w.Write((byte)0xD1);
                for (int c = 0; c < t.Names.Length; c++)
                    Value(t.Types[c], t.Scales[c], row[c]);
            }
        }

        private void Value(char type, int scale, object v)
        {
            if (v == null)
                _w.Write(type == 's' ? new byte[] { 0xFF, 0xFF } : new byte[] { 0 });
            else if (type == 'i')
            {
                _w.Write((byte)4);
                _w.Write((int)v);
            }
            else if (type == 'b')
                Bytes(1, (byte)((bool)v ? 1 : 0));
            else if (type == 't')
            {
                var d = (DateTime)v;
                _w.Write((byte)8);
                _w.Write((d.Date - new DateTime(1900, 1, 1)).Days);
                _w.Write((uint)Math.Round(d.TimeOfDay.Ticks * 3 / 100000.0));
            }
            else if (type == 'd')
            {
                var d = (decimal)v;
                var bits = decimal.GetBits(d);
                decimal units = new decimal(bits[0], bits[1], bits[2], false, 0);
                for (int s = (bits[3] >> 16) & 0xFF; s < scale; s++)
                    units *= 10;
                bits = decimal.GetBits(units);
                _w.Write((byte)17);
                _w.Write((byte)(d < 0 ? 0 : 1));
                _w.Write(bits[0]);
                _w.Write(bits[1]);
                _w.Write(bits[2]);
                _w.Write(0);
            }
            else
            {
                var s = Encoding.Unicode.GetBytes((string)v);
                _w.Write((ushort)s.Length);
                _w.Write(s);
            }
        }
    }
}
