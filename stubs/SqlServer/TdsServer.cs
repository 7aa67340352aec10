// Stand-in for the central SQL Server: the part of TDS 7.4 that Mono's SqlClient uses for this
// program. PRELOGIN is answered without encryption, any LOGIN7 is accepted, and each SQL batch or
// sp_executesql call runs on SQLite with the call's parameters bound by name. Results go back as
// COLMETADATA/ROW tokens (int, bigint, float or nvarchar columns), row counts as DONE tokens, and a
// failing statement as an ERROR token.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServerStub
{
    public class TdsServer
    {
        const int PacketSize = 4096;
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        readonly string database;
        TcpListener listener;
        Thread acceptThread;

        public TdsServer(string databaseFile, string schemaFile)
        {
            database = databaseFile;
            if (!File.Exists(databaseFile))
                using (SqliteConnection connection = Open())
                    new SqliteCommand(File.ReadAllText(schemaFile), connection).ExecuteNonQuery();
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        SqliteConnection Open()
        {
            SqliteConnection connection = new SqliteConnection("Data Source=" + database);
            connection.Open();
            return connection;
        }

        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            acceptThread = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        new Thread(() => Serve(client)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException)
                {
                }
            }) { IsBackground = true };
            acceptThread.Start();
        }

        public void Wait()
        {
            acceptThread.Join();
        }

        public void Stop()
        {
            listener.Stop();
        }

        void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            using (SqliteConnection connection = Open())
            {
                try
                {
                    int type;
                    byte[] message;
                    while ((message = ReadMessage(stream, out type)) != null)
                    {
                        TokenWriter reply = new TokenWriter();
                        if (type == 0x12)
                            PreLogin(reply);
                        else if (type == 0x10)
                            Login(reply);
                        else if (type == 0x01)
                            Batch(connection, reply, message);
                        else if (type == 0x03)
                            Rpc(connection, reply, message);
                        else
                            reply.Done(0xFD, 0x20, 0);
                        WriteMessage(stream, reply.ToArray());
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        static byte[] ReadMessage(Stream stream, out int type)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            do
            {
                if (!ReadExactly(stream, header, 8))
                    return null;
                type = header[0];
                byte[] payload = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadExactly(stream, payload, payload.Length))
                    return null;
                message.Write(payload, 0, payload.Length);
            } while ((header[1] & 0x01) == 0);
            return message.ToArray();
        }

        static bool ReadExactly(Stream stream, byte[] buffer, int count)
        {
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(buffer, read, count - read)) == 0)
                    return false;
            return true;
        }

        static void WriteMessage(Stream stream, byte[] payload)
        {
            int offset = 0;
            byte packetId = 1;
            do
            {
                int length = Math.Min(PacketSize - 8, payload.Length - offset);
                bool last = offset + length == payload.Length;
                stream.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, packetId++, 0 }, 0, 8);
                stream.Write(payload, offset, length);
                offset += length;
            } while (offset < payload.Length);
        }

        // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID and MARS (off).
        static void PreLogin(TokenWriter reply)
        {
            byte[][] options = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                reply.Bytes((byte)i, (byte)(offset >> 8), (byte)offset, 0, (byte)options[i].Length);
                offset += options[i].Length;
            }
            reply.Bytes(0xFF);
            foreach (byte[] option in options)
                reply.Bytes(option);
        }

        /// <summary>
        /// Nothing in the LOGIN7 message is read, so any user and password signs in and the
        /// database is always reported as BillingDb, unlike SQL Server, which checks the
        /// credentials and honours the requested database.
        /// </summary>
        static void Login(TokenWriter reply)
        {
            TokenWriter env = new TokenWriter();
            env.Bytes(1).BVarChar("BillingDb").BVarChar("master");
            reply.Bytes(0xE3).UShort(env.Length).Bytes(env.ToArray());
            env = new TokenWriter();
            env.Bytes(7, (byte)Collation.Length).Bytes(Collation).Bytes(0);
            reply.Bytes(0xE3).UShort(env.Length).Bytes(env.ToArray());
            TokenWriter ack = new TokenWriter();
            ack.Bytes(1, 0x74, 0, 0, 4).BVarChar("SQL Server stand-in").Bytes(15, 0, 0x07, 0xD0);
            reply.Bytes(0xAD).UShort(ack.Length).Bytes(ack.ToArray());
            reply.Done(0xFD, 0, 0);
        }

        static int SkipHeaders(byte[] message)
        {
            return BitConverter.ToInt32(message, 0);
        }

        static void Batch(SqliteConnection connection, TokenWriter reply, byte[] message)
        {
            int at = SkipHeaders(message);
            Run(connection, reply, Encoding.Unicode.GetString(message, at, message.Length - at), null, false);
        }

        // An RPC request: sp_executesql's statement, its parameter declarations, then the values.
        void Rpc(SqliteConnection connection, TokenWriter reply, byte[] message)
        {
            int at = SkipHeaders(message);
            int nameLength = BitConverter.ToUInt16(message, at);
            at += nameLength == 0xFFFF ? 4 : 2 + nameLength * 2;
            at += 2;
            List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();
            while (at < message.Length)
            {
                string name = Encoding.Unicode.GetString(message, at + 1, message[at] * 2);
                at += 1 + message[at] * 2 + 1;
                parameters.Add(new KeyValuePair<string, object>(name, ReadValue(message, ref at)));
            }
            string sql = (string)parameters[0].Value;
            parameters.RemoveRange(0, Math.Min(2, parameters.Count));
            Run(connection, reply, sql, parameters, true);
        }

        static object ReadValue(byte[] m, ref int at)
        {
            byte type = m[at++];
            if (type == 0xE7 || type == 0xA7 || type == 0xEF || type == 0xAF)
            {
                int maxLength = BitConverter.ToUInt16(m, at);
                at += 2 + 5;
                Encoding encoding = type == 0xE7 || type == 0xEF ? Encoding.Unicode : Encoding.GetEncoding(1252);
                if (maxLength != 0xFFFF)
                {
                    int length = BitConverter.ToUInt16(m, at);
                    at += 2;
                    if (length == 0xFFFF)
                        return null;
                    at += length;
                    return encoding.GetString(m, at - length, length);
                }
                // nvarchar(max): a total length, then chunks up to one of length 0.
                bool isNull = BitConverter.ToUInt64(m, at) == ulong.MaxValue;
                at += 8;
                if (isNull)
                    return null;
                MemoryStream text = new MemoryStream();
                for (int chunk; (chunk = BitConverter.ToInt32(m, at)) != 0; at += chunk)
                {
                    at += 4;
                    text.Write(m, at, chunk);
                }
                at += 4;
                return encoding.GetString(text.ToArray());
            }
            at++;
            int size = m[at++];
            at += size;
            if (size == 0)
                return null;
            if (type == 0x26)
                return size == 8 ? BitConverter.ToInt64(m, at - size) : size == 4 ? BitConverter.ToInt32(m, at - size)
                    : size == 2 ? BitConverter.ToInt16(m, at - size) : (long)m[at - size];
            if (type == 0x6D)
                return size == 8 ? BitConverter.ToDouble(m, at - size) : BitConverter.ToSingle(m, at - size);
            if (type == 0x68)
                return m[at - size] != 0;
            throw new NotSupportedException("TDS type 0x" + type.ToString("X2"));
        }

        static void Run(SqliteConnection connection, TokenWriter reply, string sql, List<KeyValuePair<string, object>> parameters, bool rpc)
        {
            byte done = rpc ? (byte)0xFF : (byte)0xFD;
            try
            {
                SqliteCommand command = new SqliteCommand(sql, connection);
                if (parameters != null)
                    foreach (KeyValuePair<string, object> parameter in parameters)
                        command.Parameters.AddWithValue(parameter.Key, parameter.Value);
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    if (reader.FieldCount == 0)
                    {
                        reply.Done(done, 0x10, reader.RecordsAffected);
                    }
                    else
                    {
                        long rows = ResultSet(reader, reply);
                        reply.Done(done, 0x10, rows);
                    }
                }
            }
            catch (Exception e)
            {
                reply.Error(e.Message);
                reply.Done(done, 0x02, 0);
            }
            if (rpc)
                reply.Bytes(0x79).Int(0).Done(0xFE, 0, 0);
        }

        static long ResultSet(SqliteDataReader reader, TokenWriter reply)
        {
            byte[] types = new byte[reader.FieldCount], sizes = new byte[reader.FieldCount];
            reply.Bytes(0x81).UShort(reader.FieldCount);
            for (int i = 0; i < reader.FieldCount; i++)
            {
                Type type = reader.GetFieldType(i);
                reply.Int(0).UShort(0x0001);
                // SQLite booleans go out as 4-byte integers and decimals as 8-byte floats, so a
                // client never sees bit or decimal columns as it would from SQL Server.
                if (type == typeof(long) || type == typeof(int) || type == typeof(short) || type == typeof(bool))
                    reply.Bytes(types[i] = 0x26, sizes[i] = type == typeof(long) ? (byte)8 : (byte)4);
                else if (type == typeof(double) || type == typeof(float) || type == typeof(decimal))
                    reply.Bytes(types[i] = 0x6D, sizes[i] = 8);
                else
                    reply.Bytes(types[i] = 0xE7).UShort(8000).Bytes(Collation);
                reply.BVarChar(reader.GetName(i));
            }
            long rows = 0;
            for (; reader.Read(); rows++)
            {
                reply.Bytes(0xD1);
                for (int i = 0; i < types.Length; i++)
                {
                    object value = reader.GetValue(i);
                    if (types[i] == 0xE7)
                    {
                        byte[] text = value is DBNull ? null : Encoding.Unicode.GetBytes(Convert.ToString(value));
                        reply.UShort(text == null ? 0xFFFF : text.Length).Bytes(text ?? new byte[0]);
                    }
                    else if (value is DBNull)
                        reply.Bytes(0);
                    else if (types[i] == 0x6D)
                        reply.Bytes(8).Bytes(BitConverter.GetBytes(Convert.ToDouble(value)));
                    else if (sizes[i] == 8)
                        reply.Bytes(8).Bytes(BitConverter.GetBytes(Convert.ToInt64(value)));
                    else
                        reply.Bytes(4).Int(Convert.ToInt32(value));
                }
            }
            return rows;
        }

        class TokenWriter
        {
            readonly MemoryStream buffer = new MemoryStream();

            public int Length
            {
                get { return (int)buffer.Length; }
            }

            public TokenWriter Bytes(params byte[] bytes)
            {
                buffer.Write(bytes, 0, bytes.Length);
                return this;
            }

            public TokenWriter UShort(int value)
            {
                return Bytes((byte)value, (byte)(value >> 8));
            }

            public TokenWriter Int(int value)
            {
                return Bytes(BitConverter.GetBytes(value));
            }

            public TokenWriter BVarChar(string text)
            {
                return Bytes((byte)text.Length).Bytes(Encoding.Unicode.GetBytes(text));
            }

            public TokenWriter Done(byte token, int status, long rows)
            {
                return Bytes(token).UShort(status).UShort(0).Bytes(BitConverter.GetBytes(rows));
            }

            /// <summary>
            /// Every failure is reported as error number 50000 at severity 16 with SQLite's message
            /// text, whereas SQL Server gives each kind of error its own number.
            /// </summary>
            public TokenWriter Error(string text)
            {
                TokenWriter error = new TokenWriter();
                error.Int(50000).Bytes(1, 16).UShort(text.Length).Bytes(Encoding.Unicode.GetBytes(text))
                    .BVarChar("stand-in").BVarChar("").Int(1);
                return Bytes(0xAA).UShort(error.Length).Bytes(error.ToArray());
            }

            public byte[] ToArray()
            {
                return buffer.ToArray();
            }
        }
    }
}
