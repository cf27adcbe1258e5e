// SQL Server stand-in. SQL Server cannot be had on these machines, so this small TDS 7.4 server
// on loopback answers the SqlClient calls of Ag3DemoServerComponents.Membership: PRELOGIN (no
// encryption), LOGIN7 (any login is taken), transaction-manager begin and commit, and RPC calls
// of the six stored procedures in database/Ag3Demo.sql. It keeps the MEMBERSHIP table in memory
// and does what those procedures do; it runs no T-SQL.
// Start: mono SqlServerStandIn.exe [port]   (port 1433 when none is given)

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    public class TdsServer
    {
        private readonly int _port;
        private readonly MembershipTable _table = new MembershipTable();
        private readonly List<TcpClient> _clients = new List<TcpClient>();
        private TcpListener _listener;

        public TdsServer(int port)
        {
            _port = port;
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
            new TdsServer(port).Start();
            Console.WriteLine("SQL Server stand-in listening on localhost:" + port);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, _port);
            listener.Start();
            _listener = listener;
            new Thread(() => Accept(listener)) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Stops listening and drops every open connection; the members stay for the next Start.
        /// </summary>
        public void Stop()
        {
            _listener.Stop();
            lock (_clients)
            {
                foreach (TcpClient client in _clients) client.Close();
                _clients.Clear();
            }
        }

        private void Accept(TcpListener listener)
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                lock (_clients) _clients.Add(client);
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            try { new TdsConnection(client.GetStream(), _table).Run(); }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                client.Close();
                lock (_clients) _clients.Remove(client);
            }
        }
    }

    /// <summary>
    /// One client connection: reads request messages and writes one reply message for each.
    /// </summary>
    internal class TdsConnection
    {
        private const byte RpcRequest = 0x03, Reply = 0x04, TransactionManagerRequest = 0x0E;
        private const byte Login7 = 0x10, Prelogin = 0x12;
        private const ushort BeginTransaction = 5, CommitTransaction = 7;
        private static readonly Encoding Varchar = Encoding.GetEncoding(1252);

        private readonly Stream _stream;
        private readonly MembershipTable _table;
        private int _packetSize = 4096;
        private long _transactionID;

        public TdsConnection(Stream stream, MembershipTable table)
        {
            _stream = stream;
            _table = table;
        }

        public void Run()
        {
            byte type;
            byte[] message;
            while (ReadMessage(out type, out message))
            {
                TokenWriter reply = new TokenWriter();
                try
                {
                    switch (type)
                    {
                        case Prelogin: WritePreloginReply(reply); break;
                        case Login7: WriteLoginReply(message, reply); break;
                        case TransactionManagerRequest: WriteTransactionReply(message, reply); break;
                        case RpcRequest: WriteRpcReply(message, reply); break;
                        // An attention (cancel) message lands here and gets an error reply,
                        // whereas SQL Server acknowledges it with a DONE token carrying the
                        // attention flag.
                        default: throw new SqlError(40000, "The SQL Server stand-in answers no request of type " + type + ".");
                    }
                }
                catch (Exception error)
                {
                    // As on SQL Server, a call that cannot be answered fails with an error; the server goes on.
                    reply = new TokenWriter();
                    reply.Error(error is SqlError ? ((SqlError)error).Number : 50000, error.Message);
                    reply.Done(TokenWriter.DoneProcToken, TokenWriter.DoneError, 0);
                }
                Send(reply.ToArray());
            }
        }

        private bool ReadMessage(out byte type, out byte[] message)
        {
            MemoryStream body = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            message = null;
            while (true)
            {
                if (!ReadFully(header)) return false;
                type = header[0];
                byte[] part = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadFully(part)) return false;
                body.Write(part, 0, part.Length);
                if ((header[1] & 0x01) != 0) break;
            }
            message = body.ToArray();
            return true;
        }

        private bool ReadFully(byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = _stream.Read(buffer, read, buffer.Length - read);
                if (n == 0) return false;
                read += n;
            }
            return true;
        }

        private void Send(byte[] message)
        {
            int offset = 0;
            byte packetID = 1;
            do
            {
                int size = Math.Min(_packetSize - 8, message.Length - offset);
                byte[] packet = new byte[size + 8];
                packet[0] = Reply;
                packet[1] = (byte)(offset + size == message.Length ? 1 : 0);
                packet[2] = (byte)((size + 8) >> 8);
                packet[3] = (byte)(size + 8);
                packet[6] = packetID++;
                Buffer.BlockCopy(message, offset, packet, 8, size);
                _stream.Write(packet, 0, packet.Length);
                offset += size;
            } while (offset < message.Length);
        }

        /// <summary>
        /// The client's own PRELOGIN options are never read, so the reply is the same whatever the
        /// client sends, while SQL Server answers according to them.
        /// </summary>
        private static void WritePreloginReply(TokenWriter reply)
        {
            // VERSION, ENCRYPTION (2: not supported), INSTOPT, THREADID, MARS, then the terminator.
            byte[][] options = { new byte[] { 11, 0, 0x08, 0x34, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                reply.Byte((byte)i);
                reply.BigEndianUShort(offset);
                reply.BigEndianUShort(options[i].Length);
                offset += options[i].Length;
            }
            reply.Byte(0xFF);
            foreach (byte[] option in options) reply.Bytes(option);
        }

        private void WriteLoginReply(byte[] login, TokenWriter reply)
        {
            // The packet size the client asks for is adopted and echoed as is, with no range
            // check. SQL Server only accepts sizes from 512 to 32767 bytes.
            _packetSize = BitConverter.ToInt32(login, 8);
            string database = Encoding.Unicode.GetString(login, BitConverter.ToUInt16(login, 68), BitConverter.ToUInt16(login, 70) * 2);
            // The database named in LOGIN7 is reported as current without checking that it exists;
            // SQL Server rejects the login when it does not.
            reply.EnvChange(1, database.Length > 0 ? database : "master", "master");
            reply.EnvChange(7, TokenWriter.Collation, new byte[0]);
            reply.LoginAck();
            reply.EnvChange(4, _packetSize.ToString(), "4096");
            reply.Done(TokenWriter.DoneToken, 0, 0);
        }

        private void WriteTransactionReply(byte[] request, TokenWriter reply)
        {
            ushort requestType = BitConverter.ToUInt16(request, BitConverter.ToInt32(request, 0));
            // Only begin and commit are answered. The table already changed when each procedure
            // ran, so a transaction isolates nothing, and a rollback request gets an error reply,
            // whereas SQL Server would undo the transaction's changes.
            if (requestType == BeginTransaction)
                reply.EnvChange(8, BitConverter.GetBytes(++_transactionID), new byte[0]);
            else if (requestType == CommitTransaction)
                reply.EnvChange(10, new byte[0], BitConverter.GetBytes(_transactionID));
            else
                throw new SqlError(40000, "The SQL Server stand-in answers no transaction request of type " + requestType + ".");
            reply.Done(TokenWriter.DoneToken, 0, 0);
        }

        private void WriteRpcReply(byte[] request, TokenWriter reply)
        {
            int position = BitConverter.ToInt32(request, 0);
            int nameLength = BitConverter.ToUInt16(request, position);
            if (nameLength == 0xFFFF) throw new SqlError(40000, "The SQL Server stand-in calls procedures by name only.");
            string procedure = Encoding.Unicode.GetString(request, position + 2, nameLength * 2);
            position += 2 + nameLength * 2 + 2;

            Dictionary<string, object> parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            List<string> names = new List<string>();
            List<int> outputOrdinals = new List<int>();
            while (position < request.Length)
            {
                string name = Encoding.Unicode.GetString(request, position + 1, request[position] * 2);
                position += 1 + request[position] * 2;
                if ((request[position++] & 0x01) != 0) outputOrdinals.Add(names.Count);
                names.Add(name);
                parameters[name] = ReadValue(request, ref position);
            }

            ProcedureResult result = _table.Execute(procedure, parameters);
            if (result.ColumnNames != null)
            {
                reply.ColumnMetadata(result.ColumnNames, result.ColumnTypes);
                foreach (object[] row in result.Rows) reply.Row(row);
                reply.Done(TokenWriter.DoneInProcToken, TokenWriter.DoneMore | TokenWriter.DoneCount, result.Rows.Count);
            }
            // The return status is always 0 in this stub, while SQL Server passes on the value the
            // procedure returns.
            reply.ReturnStatus(0);
            foreach (int ordinal in outputOrdinals)
                reply.ReturnValue(ordinal, names[ordinal], parameters[names[ordinal]]);
            reply.Done(TokenWriter.DoneProcToken, 0, 0);
        }

        /// <summary>
        /// Reads a parameter's TYPE_INFO and value: the integer and character types SqlClient sends.
        /// </summary>
        private static object ReadValue(byte[] request, ref int position)
        {
            byte type = request[position++];
            if (type == 0x26)
            {
                int length = request[position + 1];
                position += 2 + length;
                if (length == 8) return BitConverter.ToInt64(request, position - 8);
                if (length == 4) return BitConverter.ToInt32(request, position - 4);
                return null;
            }
            if (type == 0xA7 || type == 0xAF || type == 0xE7 || type == 0xEF)
            {
                position += 2 + 5;
                int length = BitConverter.ToUInt16(request, position);
                position += 2;
                if (length == 0xFFFF) return null;
                position += length;
                Encoding encoding = type >= 0xE7 ? Encoding.Unicode : Varchar;
                return encoding.GetString(request, position - length, length);
            }
            // Any other parameter type fails the whole call here, although SQL Server accepts it.
            throw new SqlError(40000, "The SQL Server stand-in takes no parameter of type " + type + ".");
        }
    }

    /// <summary>
    /// Builds the tokens of a reply message (little-endian, as TDS has them).
    /// </summary>
    internal class TokenWriter
    {
        public const byte DoneToken = 0xFD, DoneProcToken = 0xFE, DoneInProcToken = 0xFF;
        public const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10;
        // SQL_Latin1_General_CP1_CI_AS: LCID 0x0409, case-insensitive, sort order 52 (code page 1252).
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        private readonly MemoryStream _buffer = new MemoryStream();

        public byte[] ToArray() { return _buffer.ToArray(); }

        public void Byte(int value) { _buffer.WriteByte((byte)value); }
        public void Bytes(byte[] value) { _buffer.Write(value, 0, value.Length); }
        public void UShort(int value) { Bytes(BitConverter.GetBytes((ushort)value)); }
        public void BigEndianUShort(int value) { Byte(value >> 8); Byte(value); }
        public void Int(int value) { Bytes(BitConverter.GetBytes(value)); }

        public void BVarChar(string value)
        {
            Byte(value.Length);
            Bytes(Encoding.Unicode.GetBytes(value));
        }

        public void EnvChange(int type, string newValue, string oldValue)
        {
            Byte(0xE3);
            UShort(3 + 2 * (newValue.Length + oldValue.Length));
            Byte(type);
            BVarChar(newValue);
            BVarChar(oldValue);
        }

        public void EnvChange(int type, byte[] newValue, byte[] oldValue)
        {
            Byte(0xE3);
            UShort(3 + newValue.Length + oldValue.Length);
            Byte(type);
            Byte(newValue.Length);
            Bytes(newValue);
            Byte(oldValue.Length);
            Bytes(oldValue);
        }

        public void LoginAck()
        {
            const string program = "SQL Server stand-in";
            Byte(0xAD);
            UShort(1 + 4 + 1 + 2 * program.Length + 4);
            Byte(1);
            Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            BVarChar(program);
            Bytes(new byte[] { 11, 0, 0x08, 0x34 });
        }

        public void Done(byte token, int status, long rowCount)
        {
            Byte(token);
            UShort(status);
            UShort(0);
            Bytes(BitConverter.GetBytes(rowCount));
        }

        public void Error(int number, string message)
        {
            const string server = "localhost";
            Byte(0xAA);
            UShort(4 + 1 + 1 + 2 + 2 * message.Length + 1 + 2 * server.Length + 1 + 4);
            Int(number);
            Byte(1);
            Byte(16);
            UShort(message.Length);
            Bytes(Encoding.Unicode.GetBytes(message));
            BVarChar(server);
            Byte(0);
            Int(1);
        }

        public void ColumnMetadata(string[] names, Type[] types)
        {
            Byte(0x81);
            UShort(names.Length);
            for (int i = 0; i < names.Length; i++)
            {
                Int(0);
                UShort(0x0001);
                TypeInfo(types[i]);
                BVarChar(names[i]);
            }
        }

        public void Row(object[] values)
        {
            Byte(0xD1);
            foreach (object value in values) Value(value);
        }

        public void ReturnStatus(int value)
        {
            Byte(0x79);
            Int(value);
        }

        public void ReturnValue(int ordinal, string name, object value)
        {
            Byte(0xAC);
            UShort(ordinal);
            BVarChar(name);
            Byte(0x01);
            Int(0);
            UShort(0x0001);
            TypeInfo(value == null ? typeof(string) : value.GetType());
            Value(value);
        }

        /// <summary>
        /// Strings go as NVARCHAR(4000), integers as INTN.
        /// </summary>
        private void TypeInfo(Type type)
        {
            if (type == typeof(string))
            {
                Byte(0xE7);
                UShort(8000);
                Bytes(Collation);
            }
            else
            {
                Byte(0x26);
                Byte(type == typeof(long) ? 8 : 4);
            }
        }

        private void Value(object value)
        {
            string text = value as string;
            if (value == null)
                UShort(0xFFFF);
            else if (text != null)
            {
                UShort(2 * text.Length);
                Bytes(Encoding.Unicode.GetBytes(text));
            }
            else if (value is long)
            {
                Byte(8);
                Bytes(BitConverter.GetBytes((long)value));
            }
            else
            {
                Byte(4);
                Int((int)value);
            }
        }
    }

    internal class SqlError : Exception
    {
        public readonly int Number;

        public SqlError(int number, string message) : base(message)
        {
            Number = number;
        }
    }
}
