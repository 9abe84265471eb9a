// A plain stand-in for SQL Server, the library's host, for the tests and the example. It speaks the
// part of SQL Server's wire protocol (TDS) that System.Data.SqlClient sends for this library's calls:
// login, stored-procedure calls, sp_executesql and plain text batches. It runs each procedure of
// procedures.sql against an in-memory SQLite database made at start from tables.sql.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public class TdsServer
    {
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        readonly SqliteConnection db = new SqliteConnection("Data Source=:memory:");
        readonly Dictionary<string, string> procedures = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly TcpListener listener;

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public TdsServer(string address, int port)
        {
            db.Open();
            using (var cmd = new SqliteCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "tables.sql")), db))
                cmd.ExecuteNonQuery();
            // procedures.sql: a line "PROCEDURE name [name ...]" names the procedures whose body follows it.
            string[] names = new string[0];
            var body = new StringBuilder();
            foreach (string line in File.ReadLines(Path.Combine(AppContext.BaseDirectory, "procedures.sql")).Append("PROCEDURE"))
            {
                if (!line.StartsWith("PROCEDURE")) { body.AppendLine(line); continue; }
                foreach (string name in names) procedures[name] = body.ToString();
                names = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Skip(1).ToArray();
                body.Clear();
            }
            listener = new TcpListener(IPAddress.Parse(address), port);
            listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    TcpClient client = await listener.AcceptTcpClientAsync();
                    _ = Task.Run(() => Serve(client));
                }
            });
        }

        void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                client.NoDelay = true;
                var header = new byte[8];
                var message = new MemoryStream();
                while (stream.ReadAtLeast(header, 8, false) == 8)
                {
                    var part = new byte[(header[2] << 8 | header[3]) - 8];
                    if (stream.ReadAtLeast(part, part.Length, false) < part.Length) return;
                    message.Write(part);
                    // A request may span packets; status bit 0x01 ends it.
                    if ((header[1] & 1) == 0) continue;
                    byte[] answer = Answer(header[0], message.ToArray());
                    message.SetLength(0);
                    if (answer != null) Send(stream, answer);
                }
            }
        }

        byte[] Answer(byte type, byte[] msg)
        {
            var w = new BinaryWriter(new MemoryStream());
            switch (type)
            {
                case 0x12: // PRELOGIN: VERSION, and ENCRYPTION 2 (not supported)
                    return new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 16, 0, 0, 0, 0, 0, 2 };
                // Any login succeeds: the LOGIN7 message, with its user and password, is never
                // read, unlike SQL Server, which checks them.
                case 0x10: // LOGIN7: LOGINACK, the collation, DONE
                    string program = "SqlServerStandIn";
                    w.Write((byte)0xAD);
                    w.Write((ushort)(10 + 2 * program.Length));
                    w.Write(new byte[] { 1, 0x74, 0, 0, 4, (byte)program.Length });
                    w.Write(Encoding.Unicode.GetBytes(program));
                    w.Write(new byte[] { 16, 0, 0, 0, 0xE3, 8, 0, 7, 5 });
                    w.Write(Collation);
                    w.Write((byte)0);
                    Done(w, 0, 0, 0);
                    break;
                case 0x01: // SQL batch: ALL_HEADERS, then the text
                    int skip = BitConverter.ToInt32(msg, 0);
                    Run(w, Encoding.Unicode.GetString(msg, skip, msg.Length - skip), new List<KeyValuePair<string, object>>(), null);
                    break;
                case 0x03:
                    Rpc(w, msg);
                    break;
                // Any other request, such as an attention to cancel a running call, gets no answer
                // at all, unlike SQL Server, which acknowledges an attention.
                default:
                    return null;
            }
            return ((MemoryStream)w.BaseStream).ToArray();
        }

        void Rpc(BinaryWriter w, byte[] msg)
        {
            int p = BitConverter.ToInt32(msg, 0);
            int length = BitConverter.ToUInt16(msg, p);
            // 0xFFFF is followed by a ProcID; the only one SqlClient sends here is sp_executesql.
            string proc = length == 0xFFFF ? null : Encoding.Unicode.GetString(msg, p + 2, 2 * length);
            p += 2 + (length == 0xFFFF ? 2 : 2 * length) + 2;
            var args = new List<KeyValuePair<string, object>>();
            while (p < msg.Length)
            {
                string name = Encoding.Unicode.GetString(msg, p + 1, 2 * msg[p]);
                p += 1 + 2 * msg[p];
                bool byDefault = (msg[p++] & 2) != 0;
                object value = ReadValue(msg, ref p);
                // A parameter sent as DEFAULT becomes NULL here, unlike SQL Server, which uses the
                // default the procedure declares.
                args.Add(new KeyValuePair<string, object>(name, byDefault ? null : value));
            }
            if (proc == null)
                Run(w, (string)args[0].Value, args.Skip(2).ToList(), null);
            else if (procedures.TryGetValue(proc, out string body))
                Run(w, body, args, proc);
            else
                Error(w, 2812, $"Could not find stored procedure '{proc}'.");
        }

        // A parameter's TYPE_INFO and value, as SQLite takes it: decimals as double, dates as sortable text.
        static object ReadValue(byte[] m, ref int p)
        {
            byte type = m[p++];
            if (type == 0xE7)
            {
                int max = BitConverter.ToUInt16(m, p);
                p += 7;
                if (max != 0xFFFF)
                {
                    int size = BitConverter.ToUInt16(m, p);
                    p += 2;
                    if (size == 0xFFFF) return null;
                    p += size;
                    return Encoding.Unicode.GetString(m, p - size, size);
                }
                bool isNull = BitConverter.ToUInt64(m, p) == ulong.MaxValue;
                p += 8;
                if (isNull) return null;
                var text = new MemoryStream();
                for (int chunk; (chunk = BitConverter.ToInt32(m, p)) > 0; p += 4 + chunk)
                    text.Write(m, p + 4, chunk);
                p += 4;
                return Encoding.Unicode.GetString(text.ToArray());
            }
            int scale = type == 0x6C ? m[p + 2] : 0;
            p += type == 0x6C ? 3 : 1;
            int len = m[p++];
            p += len;
            int s = p - len;
            if (len == 0) return null;
            switch (type)
            {
                case 0x6D:
                    return len == 4 ? BitConverter.ToSingle(m, s) : BitConverter.ToDouble(m, s);
                case 0x6F:
                    return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(m, s))
                        .AddMilliseconds(Math.Round(BitConverter.ToUInt32(m, s + 4) / 0.3)).ToString("yyyy-MM-dd HH:mm:ss.fff");
                case 0x6C:
                    // Decimal parameters pass through double, so they can lose digits beyond a
                    // double's precision, unlike SQL Server, which keeps them exact.
                    return (m[s] == 1 ? 1 : -1) * (double)new BigInteger(m.AsSpan(s + 1, len - 1), true) / Math.Pow(10, scale);
                default:
                    return len == 1 ? m[s] : len == 2 ? BitConverter.ToInt16(m, s) : len == 4 ? BitConverter.ToInt32(m, s) : BitConverter.ToInt64(m, s);
            }
        }

        // Binds each @name of the text, without regard to case, from the call (NULL when it is left out).
        void Run(BinaryWriter w, string sql, List<KeyValuePair<string, object>> args, string proc)
        {
            List<string> names = Regex.Matches(sql, @"@\w+").Select(m => m.Value).Distinct().ToList();
            string unknown = args.Select(a => a.Key).FirstOrDefault(a => !names.Contains(a, StringComparer.OrdinalIgnoreCase));
            if (proc != null && unknown != null)
            {
                Error(w, 8145, $"{unknown} is not a parameter for procedure {proc}.");
                return;
            }
            try
            {
                // All connections share the one in-memory database and run one statement at a time
                // under this lock, unlike SQL Server's concurrent sessions.
                lock (db)
                    using (var cmd = new SqliteCommand(sql, db))
                    {
                        foreach (string name in names)
                            cmd.Parameters.AddWithValue(name, args.FirstOrDefault(a => string.Equals(a.Key, name, StringComparison.OrdinalIgnoreCase)).Value ?? DBNull.Value);
                        using (SqliteDataReader reader = cmd.ExecuteReader())
                        {
                            do if (reader.FieldCount > 0) WriteResult(w, reader); while (reader.NextResult());
                            Done(w, 0x10, 0, Math.Max(0, reader.RecordsAffected));
                        }
                    }
            }
            catch (SqliteException e)
            {
                w.BaseStream.SetLength(0);
                // Every SQLite failure comes back as error 50000 with SQLite's own message, unlike
                // SQL Server's specific error numbers.
                Error(w, 50000, e.Message);
            }
        }

        // COLMETADATA, the ROWs and DONE. A column's type comes from its declared type, else from its values.
        static void WriteResult(BinaryWriter w, SqliteDataReader r)
        {
            var rows = new List<object[]>();
            while (r.Read())
            {
                var row = new object[r.FieldCount];
                r.GetValues(row);
                rows.Add(row);
            }
            string[] declared = Enumerable.Range(0, r.FieldCount).Select(r.GetDataTypeName).ToArray();
            var kinds = new char[r.FieldCount];
            w.Write((byte)0x81);
            w.Write((ushort)r.FieldCount);
            for (int i = 0; i < kinds.Length; i++)
            {
                // A column with no declared type gets its type from its values, and an empty or
                // all-NULL one becomes text, unlike SQL Server, where each result column has a
                // fixed type.
                kinds[i] = Kind(declared[i], rows.Select(row => row[i]));
                w.Write(0);
                w.Write((ushort)1);
                if (kinds[i] == 's')
                {
                    w.Write((byte)0xE7);
                    w.Write((ushort)8000);
                    w.Write(Collation);
                }
                else if (kinds[i] == 'm')
                    w.Write(new byte[] { 0x6C, 17, 38, 4 });
                else
                    w.Write(new byte[] { kinds[i] == 'f' ? (byte)0x6D : kinds[i] == 'b' ? (byte)0x68 : kinds[i] == 'd' ? (byte)0x6F : (byte)0x26, Size(kinds[i]) });
                w.Write((byte)r.GetName(i).Length);
                w.Write(Encoding.Unicode.GetBytes(r.GetName(i)));
            }
            foreach (object[] row in rows)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < kinds.Length; i++) WriteValue(w, kinds[i], row[i]);
            }
            Done(w, 0x11, 0xC1, rows.Count);
        }

        static char Kind(string declared, IEnumerable<object> values)
        {
            switch (declared.ToUpperInvariant())
            {
                case "INT": return 'i';
                case "BIT": return 'b';
                case "DATETIME": return 'd';
                case "DECIMAL": return 'm';
                case "NVARCHAR": return 's';
            }
            List<char> kinds = values.Where(v => !(v is DBNull)).Select(v => v is long ? 'l' : v is double ? 'f' : 's').ToList();
            return kinds.Count == 0 || kinds.Contains('s') ? 's' : kinds.Contains('f') ? 'f' : 'l';
        }

        static byte Size(char kind) => kind == 'i' ? (byte)4 : kind == 'b' ? (byte)1 : kind == 'm' ? (byte)17 : (byte)8;

        static void WriteValue(BinaryWriter w, char kind, object v)
        {
            if (kind == 's')
            {
                byte[] text = v is DBNull ? null : Encoding.Unicode.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
                w.Write((ushort)(text?.Length ?? 0xFFFF));
                if (text != null) w.Write(text);
                return;
            }
            w.Write(v is DBNull ? (byte)0 : Size(kind));
            if (v is DBNull) return;
            switch (kind)
            {
                case 'i': w.Write(Convert.ToInt32(v)); break;
                case 'l': w.Write(Convert.ToInt64(v)); break;
                case 'f': w.Write(Convert.ToDouble(v)); break;
                case 'b': w.Write(Convert.ToBoolean(v)); break;
                case 'd':
                    DateTime t = DateTime.Parse((string)v, CultureInfo.InvariantCulture);
                    w.Write((t.Date - new DateTime(1900, 1, 1)).Days);
                    w.Write((uint)Math.Round(t.TimeOfDay.TotalMilliseconds * 0.3));
                    break;
                case 'm':
                    decimal d = Convert.ToDecimal(v, CultureInfo.InvariantCulture);
                    // Decimal values are always rounded to four places, whatever scale the column
                    // declares, unlike SQL Server, which keeps the declared scale.
                    Int128 n = (Int128)decimal.Round(Math.Abs(d) * 10000m);
                    w.Write((byte)(d < 0 ? 0 : 1));
                    w.Write((ulong)n);
                    w.Write((ulong)(n >> 64));
                    break;
            }
        }

        static void Done(BinaryWriter w, ushort status, ushort command, long count)
        {
            w.Write((byte)0xFD);
            w.Write(status);
            w.Write(command);
            w.Write(count);
        }

        static void Error(BinaryWriter w, int number, string text)
        {
            w.Write((byte)0xAA);
            w.Write((ushort)(14 + 2 * text.Length));
            w.Write(number);
            w.Write(new byte[] { 1, 16 });
            w.Write((ushort)text.Length);
            w.Write(Encoding.Unicode.GetBytes(text));
            w.Write(new byte[] { 0, 0, 1, 0, 0, 0 });
            Done(w, 2, 0, 0);
        }

        // The answer in packets of at most 4096 bytes, written in one go.
        static void Send(Stream stream, byte[] data)
        {
            var packets = new MemoryStream();
            for (int at = 0, id = 1; at < data.Length; at += 4088, id++)
            {
                int n = Math.Min(4088, data.Length - at);
                packets.Write(new byte[] { 4, (byte)(at + n == data.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, (byte)id, 0 });
                packets.Write(data, at, n);
            }
            stream.Write(packets.ToArray());
        }
    }
}
