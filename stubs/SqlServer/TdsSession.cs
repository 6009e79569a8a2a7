// Part of the SQL Server stand-in: one client connection, spoken in TDS 7.4, with its own
// SQLite connection and transaction.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public class ResultColumn
    {
        public string Name;
        public SqlType Type;
        public bool Nullable = true;
        public bool Key;
        public bool Identity;
        public string BaseTable;
        public string BaseColumn;
    }

    public class Result
    {
        public List<ResultColumn> Columns = new List<ResultColumn>();
        public List<object[]> Rows = new List<object[]>();
        public int RecordsAffected;
        public ushort Command = 0xC1;
    }

    public class TdsSession
    {
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private static readonly DateTime SqlEpoch = new DateTime(1900, 1, 1);
        private static readonly Regex FmtOnly = new Regex(@"SET FMTONLY ON;(.*)SET FMTONLY OFF;\s*SET NO_BROWSETABLE OFF;", RegexOptions.Singleline | RegexOptions.IgnoreCase);

        private readonly TcpClient client;
        private readonly Stream stream;
        private readonly SqliteConnection db;
        private readonly Schema schema;
        private SqliteTransaction transaction;
        private long transactionId;
        private int packetSize = 4096;

        public TdsSession(TcpClient client, string connectionString, Schema schema)
        {
            this.client = client;
            this.stream = client.GetStream();
            this.schema = schema;
            this.db = new SqliteConnection(connectionString);
        }

        public void Run()
        {
            try
            {
                db.Open();
                while (true)
                {
                    byte type, status;
                    byte[] message = ReadMessage(out type, out status);
                    if (message == null)
                        break;
                    // Either reset-connection bit only rolls back an open transaction; no other
                    // session state is reset, and the transaction is dropped even under the bit
                    // that asks SQL Server to keep it.
                    if ((status & 0x18) != 0 && transaction != null)
                        EndTransaction(false);
                    switch (type)
                    {
                        case 0x12: PreLogin(); break;
                        case 0x10: Login(message); break;
                        case 0x01: Batch(message); break;
                        case 0x03: Rpc(message); break;
                        case 0x0E: TransactionManager(message); break;
                        case 0x06: Send(w => Done(w, 0xFD, 0x0020, 0, 0)); break;
                        default: Send(w => Error(w, "Richiesta TDS non gestita: " + type, 0xFD)); break;
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
            finally
            {
                if (transaction != null)
                    transaction.Dispose();
                db.Dispose();
                client.Close();
            }
        }

        // ---- packets

        private byte[] ReadMessage(out byte type, out byte status)
        {
            MemoryStream message = new MemoryStream();
            type = 0;
            status = 0;
            byte[] header = new byte[8];
            do
            {
                if (!ReadExactly(header, 8))
                    return null;
                type = header[0];
                status |= header[1];
                int length = (header[2] << 8) | header[3];
                byte[] body = new byte[length - 8];
                if (!ReadExactly(body, body.Length))
                    return null;
                message.Write(body, 0, body.Length);
            }
            while ((header[1] & 0x01) == 0);
            return message.ToArray();
        }

        private bool ReadExactly(byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0)
                    return false;
                read += n;
            }
            return true;
        }

        private void Send(Action<BinaryWriter> write)
        {
            MemoryStream payload = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(payload, Encoding.Unicode);
            write(writer);
            writer.Flush();
            byte[] data = payload.ToArray();
            int chunk = packetSize - 8;
            byte packetId = 1;
            int offset = 0;
            do
            {
                int size = Math.Min(chunk, data.Length - offset);
                bool last = offset + size >= data.Length;
                byte[] packet = new byte[size + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((size + 8) >> 8);
                packet[3] = (byte)(size + 8);
                packet[5] = 0x34;
                packet[6] = packetId++;
                Array.Copy(data, offset, packet, 8, size);
                stream.Write(packet, 0, packet.Length);
                offset += size;
            }
            while (offset < data.Length);
            stream.Flush();
        }

        // ---- login

        private void PreLogin()
        {
            Send(w =>
            {
                // The encryption option answers not supported and MARS answers off, so the client
                // goes on without TLS, where SQL Server can offer encryption.
                byte[][] options = { new byte[] { 0x0F, 0x00, 0x07, 0xD0, 0x00, 0x00 }, new byte[] { 0x02 }, new byte[] { 0x00 }, new byte[4], new byte[] { 0x00 } };
                int offset = options.Length * 5 + 1;
                for (int i = 0; i < options.Length; i++)
                {
                    w.Write((byte)i);
                    w.Write((byte)(offset >> 8));
                    w.Write((byte)offset);
                    w.Write((byte)0);
                    w.Write((byte)options[i].Length);
                    offset += options[i].Length;
                }
                w.Write((byte)0xFF);
                foreach (byte[] option in options)
                    w.Write(option);
            });
        }

        private void Login(byte[] message)
        {
            // Only the requested packet size is read from the login record; user, password and
            // database are not checked, so every login succeeds, unlike on SQL Server.
            int requested = BitConverter.ToInt32(message, 8);
            if (requested >= 512 && requested <= 32767)
                packetSize = requested;
            Send(w =>
            {
                // The database is always reported as Magazzino, whatever database the login names.
                EnvChange(w, 1, Unicode("Magazzino"), Unicode("master"));
                EnvChange(w, 7, Collation, new byte[0], true);
                byte[] name = Encoding.Unicode.GetBytes("Microsoft SQL Server");
                w.Write((byte)0xAD);
                w.Write((ushort)(1 + 4 + 1 + name.Length + 4));
                w.Write((byte)1);
                w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                w.Write((byte)(name.Length / 2));
                w.Write(name);
                w.Write(new byte[] { 0x0F, 0x00, 0x07, 0xD0 });
                EnvChange(w, 4, Unicode(packetSize.ToString()), Unicode("4096"));
                Done(w, 0xFD, 0, 0, 0);
            });
        }

        private static byte[] Unicode(string text)
        {
            return Encoding.Unicode.GetBytes(text);
        }

        // B_VARCHAR values carry their length in characters, B_VARBYTE values in bytes
        private static void EnvChange(BinaryWriter w, byte type, byte[] newValue, byte[] oldValue, bool bytes = false)
        {
            int divisor = bytes ? 1 : 2;
            w.Write((byte)0xE3);
            w.Write((ushort)(1 + 1 + newValue.Length + 1 + oldValue.Length));
            w.Write(type);
            w.Write((byte)(newValue.Length / divisor));
            w.Write(newValue);
            w.Write((byte)(oldValue.Length / divisor));
            w.Write(oldValue);
        }

        private static void Done(BinaryWriter w, byte token, ushort status, ushort command, long count)
        {
            w.Write(token);
            w.Write(status);
            w.Write(command);
            w.Write(count);
        }

        private static void Error(BinaryWriter w, string message, byte doneToken)
        {
            byte[] text = Unicode(message);
            byte[] server = Unicode("Magazzino");
            w.Write((byte)0xAA);
            w.Write((ushort)(4 + 1 + 1 + 2 + text.Length + 1 + server.Length + 1 + 4));
            // Every error goes out as number 50000, state 1, severity 16, whatever its cause,
            // where SQL Server sends the number and severity of the actual error.
            w.Write(50000);
            w.Write((byte)1);
            w.Write((byte)16);
            w.Write((ushort)(text.Length / 2));
            w.Write(text);
            w.Write((byte)(server.Length / 2));
            w.Write(server);
            w.Write((byte)0);
            w.Write(1);
            Done(w, doneToken, 0x0002, 0, 0);
        }

        // ---- requests

        private static int SkipAllHeaders(byte[] message)
        {
            return BitConverter.ToInt32(message, 0);
        }

        private void Batch(byte[] message)
        {
            int start = SkipAllHeaders(message);
            string sql = Encoding.Unicode.GetString(message, start, message.Length - start);
            Run(sql, null, false);
        }

        private void Rpc(byte[] message)
        {
            TdsReader reader = new TdsReader(message, SkipAllHeaders(message));
            ushort nameLength = reader.UShort();
            string proc = nameLength == 0xFFFF ? "#" + reader.UShort() : reader.Text(nameLength);
            reader.UShort();
            List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();
            while (!reader.End)
            {
                string name = reader.Text(reader.Byte());
                reader.Byte();
                parameters.Add(new KeyValuePair<string, object>(name, reader.Value()));
            }
            // Only sp_executesql, by name or by procedure id 10, is executed; any other procedure
            // gets an error instead of running as it would on SQL Server.
            if ((proc != "#10" && !proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) || parameters.Count == 0)
            {
                Send(w => Error(w, "Procedura non gestita: " + proc, 0xFE));
                return;
            }
            Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            // The first two parameters are the statement and its parameter declarations; the
            // declarations are not parsed, so each value keeps the type it arrived with rather
            // than the declared one.
            foreach (KeyValuePair<string, object> parameter in parameters.Skip(2))
                values[parameter.Key] = ToSqlite(parameter.Value);
            Run((string)parameters[0].Value, values, true);
        }

        private void TransactionManager(byte[] message)
        {
            TdsReader reader = new TdsReader(message, SkipAllHeaders(message));
            ushort request = reader.UShort();
            byte[] descriptor = BitConverter.GetBytes(transactionId);
            try
            {
                // Only begin, commit and rollback are served; save points and other requests get
                // an error, and the isolation level carried by the begin request is not read, so
                // every transaction runs with SQLite's own locking.
                if (request == 5)
                {
                    if (transaction != null)
                        throw new InvalidOperationException("Transazione già aperta");
                    transaction = db.BeginTransaction();
                    descriptor = BitConverter.GetBytes(++transactionId);
                    Send(w => { EnvChange(w, 8, descriptor, new byte[0], true); Done(w, 0xFD, 0, 0, 0); });
                }
                else if (request == 7 || request == 8)
                {
                    EndTransaction(request == 7);
                    Send(w => { EnvChange(w, (byte)(request == 7 ? 9 : 10), new byte[0], descriptor, true); Done(w, 0xFD, 0, 0, 0); });
                }
                else
                    throw new InvalidOperationException("Richiesta di transazione non gestita: " + request);
            }
            catch (Exception e)
            {
                Send(w => Error(w, e.Message, 0xFD));
            }
        }

        private void EndTransaction(bool commit)
        {
            if (transaction == null)
                throw new InvalidOperationException("Nessuna transazione aperta");
            if (commit)
                transaction.Commit();
            else
                transaction.Rollback();
            transaction.Dispose();
            transaction = null;
        }

        private void Run(string sql, Dictionary<string, object> parameters, bool rpc)
        {
            byte doneToken = rpc ? (byte)0xFF : (byte)0xFD;
            List<Result> results = new List<Result>();
            bool browse = false;
            try
            {
                // SQL Server only describes the statement under FMTONLY; here it really runs and
                // its rows are dropped afterwards, so any data change inside it does take effect.
                Match fmtOnly = FmtOnly.Match(sql);
                if (fmtOnly.Success)
                {
                    browse = true;
                    results.Add(Execute(fmtOnly.Groups[1].Value, parameters));
                    results[0].Rows.Clear();
                }
                else
                {
                    // SET statements are skipped, so their options have no effect here.
                    foreach (string statement in SqlTranslator.Split(sql))
                        if (!statement.TrimStart().StartsWith("SET ", StringComparison.OrdinalIgnoreCase))
                            results.Add(Execute(statement, parameters));
                }
            }
            catch (Exception e)
            {
                // When one statement fails, no results of the earlier statements in the batch are
                // sent, though their changes are not undone here, whereas SQL Server returns the
                // results produced before the error.
                string message = e is SqliteException ? ((SqliteException)e).Message : e.Message;
                Send(w => Error(w, message, rpc ? (byte)0xFE : (byte)0xFD));
                return;
            }

            Send(w =>
            {
                for (int i = 0; i < results.Count; i++)
                {
                    Result result = results[i];
                    bool last = i == results.Count - 1 && !rpc;
                    if (result.Columns.Count > 0)
                    {
                        ColMetadata(w, result.Columns);
                        if (browse)
                            BrowseInfo(w, result.Columns);
                        foreach (object[] row in result.Rows)
                            Row(w, result.Columns, row);
                        Done(w, doneToken, (ushort)(0x0010 | (last ? 0 : 0x0001)), 0xC1, result.Rows.Count);
                    }
                    else
                        Done(w, doneToken, (ushort)(0x0010 | (last ? 0 : 0x0001)), result.Command, result.RecordsAffected);
                }
                if (rpc)
                {
                    // The return status is always 0 and no output parameter values follow it.
                    w.Write((byte)0x79);
                    w.Write(0);
                    Done(w, 0xFE, 0, 0xE0, 0);
                }
                else if (results.Count == 0)
                    Done(w, 0xFD, 0, 0, 0);
            });
        }

        private Result Execute(string statement, Dictionary<string, object> parameters)
        {
            Result result = new Result();
            string first = statement.TrimStart().Split(new[] { ' ', '\t', '\r', '\n', '(' }, 2)[0].ToUpperInvariant();
            if (first == "INSERT") result.Command = 0xC3;
            else if (first == "UPDATE") result.Command = 0xC5;
            else if (first == "DELETE") result.Command = 0xC4;

            using (SqliteCommand command = db.CreateCommand())
            {
                command.Transaction = transaction;
                command.CommandText = SqlTranslator.Translate(statement, schema, parameters);
                if (parameters != null)
                    foreach (KeyValuePair<string, object> parameter in parameters)
                        if (command.CommandText.IndexOf(parameter.Key, StringComparison.OrdinalIgnoreCase) >= 0)
                            command.Parameters.AddWithValue(parameter.Key, parameter.Value ?? DBNull.Value);
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    if (reader.FieldCount > 0)
                    {
                        DataTable info = reader.GetSchemaTable();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            ResultColumn column = new ResultColumn { Name = reader.GetName(i) };
                            column.BaseTable = info.Rows[i]["BaseTableName"] as string;
                            column.BaseColumn = info.Rows[i]["BaseColumnName"] as string;
                            SchemaColumn declared = schema.Find(column.BaseTable, column.BaseColumn);
                            if (declared != null)
                            {
                                column.Type = declared.Type;
                                column.Key = declared.Key;
                                column.Nullable = !declared.NotNull;
                                column.Identity = declared.Identity;
                            }
                            else
                                column.BaseTable = column.BaseColumn = null;
                            result.Columns.Add(column);
                        }
                        while (reader.Read())
                        {
                            object[] row = new object[reader.FieldCount];
                            reader.GetValues(row);
                            result.Rows.Add(row);
                        }
                        for (int i = 0; i < result.Columns.Count; i++)
                            if (result.Columns[i].Type == null)
                                result.Columns[i].Type = Infer(result.Rows.Select(r => r[i]));
                    }
                    result.RecordsAffected = Math.Max(reader.RecordsAffected, 0);
                }
            }
            return result;
        }

        // the type of an expression column, from its values
        private static SqlType Infer(IEnumerable<object> values)
        {
            // SQL Server types an expression column from the expression; here it is guessed from
            // the values: integers all within int range, or no values at all, give int, other
            // integers bigint, integers mixed with reals float, anything else nvarchar, so a SUM
            // over a decimal column comes back as int or float rather than decimal.
            List<object> present = values.Where(v => v != null && !(v is DBNull)).ToList();
            if (present.Count == 0 || present.All(v => v is long))
                return new SqlType { Kind = present.All(v => (long)v >= int.MinValue && (long)v <= int.MaxValue) ? SqlKind.Int : SqlKind.BigInt };
            if (present.All(v => v is long || v is double))
                return new SqlType { Kind = SqlKind.Float };
            return new SqlType { Kind = SqlKind.NVarChar };
        }

        private static object ToSqlite(object value)
        {
            if (value is Guid) return ((Guid)value).ToString();
            // Dates become text to the millisecond and decimals become doubles, so decimals beyond
            // a double's roughly 15 significant digits lose precision, whereas SQL Server keeps
            // decimal parameters exact.
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            if (value is bool) return (bool)value ? 1L : 0L;
            if (value is decimal) return (double)(decimal)value;
            if (value is float) return (double)(float)value;
            if (value is int || value is short || value is byte) return Convert.ToInt64(value);
            return value;
        }

        // ---- result tokens

        private static void ColMetadata(BinaryWriter w, List<ResultColumn> columns)
        {
            w.Write((byte)0x81);
            w.Write((ushort)columns.Count);
            foreach (ResultColumn column in columns)
            {
                w.Write(0);
                ushort flags = (ushort)((column.Nullable ? 0x0001 : 0) | (column.BaseTable != null ? 0x0008 : 0) | (column.Identity ? 0x0010 : 0));
                w.Write(flags);
                SqlType t = column.Type;
                bool n = column.Nullable;
                switch (t.Kind)
                {
                    case SqlKind.Int: if (n) { w.Write((byte)0x26); w.Write((byte)4); } else w.Write((byte)0x38); break;
                    case SqlKind.BigInt: if (n) { w.Write((byte)0x26); w.Write((byte)8); } else w.Write((byte)0x7F); break;
                    case SqlKind.Bit: if (n) { w.Write((byte)0x68); w.Write((byte)1); } else w.Write((byte)0x32); break;
                    case SqlKind.DateTime: if (n) { w.Write((byte)0x6F); w.Write((byte)8); } else w.Write((byte)0x3D); break;
                    case SqlKind.Float: if (n) { w.Write((byte)0x6D); w.Write((byte)8); } else w.Write((byte)0x3E); break;
                    case SqlKind.Real: if (n) { w.Write((byte)0x6D); w.Write((byte)4); } else w.Write((byte)0x3B); break;
                    case SqlKind.Guid: w.Write((byte)0x24); w.Write((byte)16); break;
                    // Decimal columns always announce 17 bytes of storage, which SQL Server uses
                    // only for precision 29 to 38.
                    case SqlKind.Decimal: w.Write((byte)0x6A); w.Write((byte)17); w.Write(t.Precision); w.Write(t.Scale); break;
                    // Every varbinary column is announced as varbinary(8000), not with its
                    // declared length.
                    case SqlKind.Binary: w.Write((byte)0xA5); w.Write((ushort)8000); break;
                    // Text lengths are capped at 8000 bytes, so no column is ever announced as
                    // nvarchar(max).
                    default: w.Write((byte)0xE7); w.Write((ushort)Math.Min(t.Length * 2, 8000)); w.Write(Collation); break;
                }
                byte[] name = Unicode(column.Name);
                w.Write((byte)(name.Length / 2));
                w.Write(name);
            }
        }

        // TABNAME and COLINFO, which SqlCommandBuilder reads for the base table and its key
        private static void BrowseInfo(BinaryWriter w, List<ResultColumn> columns)
        {
            List<string> tables = columns.Where(c => c.BaseTable != null).Select(c => c.BaseTable).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            MemoryStream tabName = new MemoryStream();
            BinaryWriter t = new BinaryWriter(tabName);
            foreach (string table in tables)
            {
                t.Write((byte)1);
                t.Write((ushort)table.Length);
                t.Write(Unicode(table));
            }
            t.Flush();
            w.Write((byte)0xA4);
            w.Write((ushort)tabName.Length);
            w.Write(tabName.ToArray());

            MemoryStream colInfo = new MemoryStream();
            BinaryWriter c = new BinaryWriter(colInfo);
            for (int i = 0; i < columns.Count; i++)
            {
                ResultColumn column = columns[i];
                c.Write((byte)(i + 1));
                if (column.BaseTable == null)
                {
                    c.Write((byte)0);
                    c.Write((byte)0x04);
                    continue;
                }
                c.Write((byte)(tables.FindIndex(x => x.Equals(column.BaseTable, StringComparison.OrdinalIgnoreCase)) + 1));
                bool renamed = !column.BaseColumn.Equals(column.Name, StringComparison.Ordinal);
                c.Write((byte)((column.Key ? 0x08 : 0) | (renamed ? 0x20 : 0)));
                if (renamed)
                {
                    c.Write((byte)column.BaseColumn.Length);
                    c.Write(Unicode(column.BaseColumn));
                }
            }
            c.Flush();
            w.Write((byte)0xA5);
            w.Write((ushort)colInfo.Length);
            w.Write(colInfo.ToArray());
        }

        private static void Row(BinaryWriter w, List<ResultColumn> columns, object[] row)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < columns.Count; i++)
            {
                SqlType t = columns[i].Type;
                bool n = columns[i].Nullable;
                object v = row[i];
                bool isNull = v == null || v is DBNull;
                CultureInfo inv = CultureInfo.InvariantCulture;
                switch (t.Kind)
                {
                    case SqlKind.Int:
                        if (n) w.Write((byte)(isNull ? 0 : 4));
                        if (!isNull) w.Write(Convert.ToInt32(v, inv));
                        break;
                    case SqlKind.BigInt:
                        if (n) w.Write((byte)(isNull ? 0 : 8));
                        if (!isNull) w.Write(Convert.ToInt64(v, inv));
                        break;
                    case SqlKind.Bit:
                        if (n) w.Write((byte)(isNull ? 0 : 1));
                        if (!isNull) w.Write((byte)(v is string ? (((string)v) == "1" || ((string)v).Equals("true", StringComparison.OrdinalIgnoreCase) ? 1 : 0) : (Convert.ToInt64(v, inv) != 0 ? 1 : 0)));
                        break;
                    case SqlKind.Float:
                        if (n) w.Write((byte)(isNull ? 0 : 8));
                        if (!isNull) w.Write(Convert.ToDouble(v, inv));
                        break;
                    case SqlKind.Real:
                        if (n) w.Write((byte)(isNull ? 0 : 4));
                        if (!isNull) w.Write(Convert.ToSingle(v, inv));
                        break;
                    case SqlKind.DateTime:
                        if (n) w.Write((byte)(isNull ? 0 : 8));
                        if (!isNull)
                        {
                            DateTime date = v is string ? DateTime.Parse((string)v, inv) : Convert.ToDateTime(v, inv);
                            w.Write((int)(date.Date - SqlEpoch).TotalDays);
                            w.Write((uint)Math.Round(date.TimeOfDay.TotalMilliseconds * 0.3));
                        }
                        break;
                    case SqlKind.Guid:
                        w.Write((byte)(isNull ? 0 : 16));
                        if (!isNull) w.Write((v is byte[] ? new Guid((byte[])v) : Guid.Parse(Convert.ToString(v, inv))).ToByteArray());
                        break;
                    case SqlKind.Decimal:
                        w.Write((byte)(isNull ? 0 : 17));
                        if (!isNull)
                        {
                            decimal d = Math.Round(Convert.ToDecimal(v, inv), t.Scale);
                            BigInteger scaled = new BigInteger(Math.Abs(d) * (decimal)Math.Pow(10, t.Scale));
                            w.Write((byte)(d < 0 ? 0 : 1));
                            byte[] magnitude = new byte[16];
                            byte[] bytes = scaled.ToByteArray();
                            Array.Copy(bytes, magnitude, Math.Min(bytes.Length, 16));
                            w.Write(magnitude);
                        }
                        break;
                    case SqlKind.Binary:
                        w.Write((ushort)(isNull ? 0xFFFF : ((byte[])v).Length));
                        if (!isNull) w.Write((byte[])v);
                        break;
                    default:
                        if (isNull)
                            w.Write((ushort)0xFFFF);
                        else
                        {
                            byte[] text = Unicode(v is double ? ((double)v).ToString(inv) : Convert.ToString(v, inv));
                            w.Write((ushort)text.Length);
                            w.Write(text);
                        }
                        break;
                }
            }
        }
    }

    // reads the parameters of an RPC request
    public class TdsReader
    {
        private readonly byte[] data;
        private int position;

        public TdsReader(byte[] data, int position)
        {
            this.data = data;
            this.position = position;
        }

        public bool End
        {
            get { return position >= data.Length; }
        }

        public byte Byte() { return data[position++]; }
        public ushort UShort() { ushort v = BitConverter.ToUInt16(data, position); position += 2; return v; }
        public int Int() { int v = BitConverter.ToInt32(data, position); position += 4; return v; }
        public byte[] Bytes(int count) { byte[] v = new byte[count]; Array.Copy(data, position, v, 0, count); position += count; return v; }
        public string Text(int characters) { return Encoding.Unicode.GetString(Bytes(characters * 2)); }

        public object Value()
        {
            byte type = Byte();
            int length;
            switch (type)
            {
                case 0x26: Byte(); length = Byte(); return length == 0 ? null : length == 1 ? (object)(int)Byte() : length == 2 ? (object)(int)BitConverter.ToInt16(Bytes(2), 0) : length == 4 ? (object)Int() : BitConverter.ToInt64(Bytes(8), 0);
                case 0x68: Byte(); length = Byte(); return length == 0 ? null : (object)(Byte() != 0);
                case 0x6D: Byte(); length = Byte(); return length == 0 ? null : length == 4 ? (object)BitConverter.ToSingle(Bytes(4), 0) : BitConverter.ToDouble(Bytes(8), 0);
                case 0x24: Byte(); length = Byte(); return length == 0 ? null : (object)new Guid(Bytes(16));
                case 0x6F:
                    Byte();
                    length = Byte();
                    if (length == 0) return null;
                    if (length == 4) return new DateTime(1900, 1, 1).AddDays(UShort()).AddMinutes(UShort());
                    return new DateTime(1900, 1, 1).AddDays(Int()).AddMilliseconds(Math.Round(BitConverter.ToUInt32(Bytes(4), 0) / 0.3));
                case 0x6A:
                case 0x6C:
                    {
                        Byte();
                        Byte();
                        byte scale = Byte();
                        length = Byte();
                        if (length == 0) return null;
                        bool positive = Byte() == 1;
                        byte[] magnitude = Bytes(length - 1);
                        BigInteger value = new BigInteger(magnitude.Concat(new byte[] { 0 }).ToArray());
                        decimal result = (decimal)value / (decimal)Math.Pow(10, scale);
                        return positive ? result : -result;
                    }
                case 0xE7:
                case 0xA5:
                    {
                        ushort max = UShort();
                        bool binary = type == 0xA5;
                        if (!binary) Bytes(5);
                        byte[] bytes;
                        if (max == 0xFFFF)
                        {
                            ulong total = BitConverter.ToUInt64(Bytes(8), 0);
                            if (total == ulong.MaxValue) return null;
                            MemoryStream plp = new MemoryStream();
                            int chunk;
                            while ((chunk = Int()) != 0)
                                plp.Write(Bytes(chunk), 0, chunk);
                            bytes = plp.ToArray();
                        }
                        else
                        {
                            length = UShort();
                            if (length == 0xFFFF) return null;
                            bytes = Bytes(length);
                        }
                        return binary ? bytes : (object)Encoding.Unicode.GetString(bytes);
                    }
                case 0x63:
                    {
                        Int();
                        Bytes(5);
                        length = Int();
                        return length < 0 ? null : Encoding.Unicode.GetString(Bytes(length));
                    }
                default:
                    throw new NotSupportedException("Tipo di parametro TDS non gestito: 0x" + type.ToString("X2"));
            }
        }
    }
}
