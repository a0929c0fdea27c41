// Replacement for SQL Server, which can't be had here: a small TDS server on 127.0.0.1 that
// accepts the one user and password given on its command line, and runs each SQL batch on one
// SQLite database through Microsoft.Data.Sqlite. A batch is answered with its rows as NVARCHAR
// columns, its count of rows affected, or its error as SQL Server's error token.
// Usage: SqlServer USER PASSWORD [PORT]   (port 1433 by default)
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

if (args.Length < 2)
{
    Console.Error.WriteLine("usage: SqlServer USER PASSWORD [PORT]");
    return 2;
}
string user = args[0], password = args[1];
int port = args.Length > 2 ? int.Parse(args[2]) : 1433;

var database = new SqliteConnection("Data Source=:memory:");
database.Open();
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"listening on 127.0.0.1:{port}");
while (true)
{
    TcpClient client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(() => Serve(client));
}

void Serve(TcpClient client)
{
    using (client)
    {
        NetworkStream stream = client.GetStream();
        try
        {
            while (true)
            {
                var (type, data) = Tds.ReadMessage(stream);
                if (type == 0x12)
                {
                    Tds.Send(stream, Tds.PreLoginReply());
                }
                else if (type == 0x10)
                {
                    bool accepted = Tds.LoginField(data, 40, false) == user && Tds.LoginField(data, 44, true) == password;
                    Tds.Send(stream, Tds.Reply(w => Tds.Login(w, accepted, Tds.LoginField(data, 40, false))));
                    if (!accepted)
                    {
                        return;
                    }
                }
                else if (type == 0x01)
                {
                    int headers = BitConverter.ToInt32(data, 0);
                    string sql = Encoding.Unicode.GetString(data, headers, data.Length - headers);
                    lock (database)
                    {
                        Tds.Send(stream, Tds.Reply(w => Tds.Batch(w, database, sql)));
                    }
                }
            }
        }
        catch (Exception ex) when (ex is IOException || ex is EndOfStreamException)
        {
            // The client went away.
        }
    }
}

static class Tds
{
    private const string ServerName = "SqlServer";

    /// <summary>
    /// Reads one message, which may span packets: its type and its data without the headers.
    /// </summary>
    public static (byte Type, byte[] Data) ReadMessage(Stream stream)
    {
        var data = new MemoryStream();
        var header = new byte[8];
        do
        {
            stream.ReadExactly(header);
            var body = new byte[(header[2] << 8 | header[3]) - 8];
            stream.ReadExactly(body);
            data.Write(body);
        }
        while ((header[1] & 0x01) == 0);
        return (header[0], data.ToArray());
    }

    /// <summary>
    /// Sends a reply message in packets of at most 4096 bytes.
    /// </summary>
    public static void Send(Stream stream, byte[] message)
    {
        const int size = 4096 - 8;
        int offset = 0;
        byte id = 1;
        do
        {
            int count = Math.Min(size, message.Length - offset);
            var packet = new byte[count + 8];
            packet[0] = 0x04;
            packet[1] = (byte)(offset + count == message.Length ? 1 : 0);
            packet[2] = (byte)((count + 8) >> 8);
            packet[3] = (byte)(count + 8);
            packet[6] = id++;
            Array.Copy(message, offset, packet, 8, count);
            stream.Write(packet);
            offset += count;
        }
        while (offset < message.Length);
    }

    public static byte[] Reply(Action<BinaryWriter> write)
    {
        var message = new MemoryStream();
        using (var writer = new BinaryWriter(message))
        {
            write(writer);
        }
        return message.ToArray();
    }

    /// <summary>
    /// VERSION, ENCRYPTION not supported (so no TLS follows), INSTOPT, THREADID and MARS off.
    /// </summary>
    public static byte[] PreLoginReply()
    {
        (byte Token, byte[] Value)[] options =
        {
            (0x00, new byte[] { 16, 0, 0, 0, 0, 0 }), (0x01, new byte[] { 2 }), (0x02, new byte[] { 0 }),
            (0x03, new byte[4]), (0x04, new byte[] { 0 }),
        };
        var reply = new List<byte>();
        int offset = options.Length * 5 + 1;
        foreach (var (token, value) in options)
        {
            reply.AddRange(new[] { token, (byte)(offset >> 8), (byte)offset, (byte)0, (byte)value.Length });
            offset += value.Length;
        }
        reply.Add(0xFF);
        foreach (var option in options)
        {
            reply.AddRange(option.Value);
        }
        return reply.ToArray();
    }

    /// <summary>
    /// A LOGIN7 string from its offset and length pair at the given place; the password's bytes
    /// are unscrambled (XOR 0xA5, then the nibbles swapped).
    /// </summary>
    public static string LoginField(byte[] data, int at, bool scrambled)
    {
        int offset = BitConverter.ToUInt16(data, at), length = BitConverter.ToUInt16(data, at + 2) * 2;
        byte[] bytes = data.Skip(offset).Take(length).ToArray();
        if (scrambled)
        {
            bytes = bytes.Select(b => (byte)((b ^ 0xA5) >> 4 | ((b ^ 0xA5) & 0x0F) << 4)).ToArray();
        }
        return Encoding.Unicode.GetString(bytes);
    }

    public static void Login(BinaryWriter w, bool accepted, string user)
    {
        if (!accepted)
        {
            Error(w, 18456, 14, $"Login failed for user '{user}'.");
            Done(w, 0x02, 0, 0);
            return;
        }
        w.Write((byte)0xAD);
        w.Write((ushort)(1 + 4 + 1 + ServerName.Length * 2 + 4));
        w.Write((byte)1);
        w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        BVarChar(w, ServerName);
        w.Write(new byte[] { 16, 0, 0, 0 });
        Done(w, 0, 0, 0);
    }

    /// <summary>
    /// Each result set as COLMETADATA, its ROWs and a DONE with its row count; then a DONE with
    /// the count of rows affected where SQLite gives one; or the error and a DONE marked so.
    /// </summary>
    public static void Batch(BinaryWriter w, SqliteConnection database, string sql)
    {
        try
        {
            using SqliteCommand command = database.CreateCommand();
            command.CommandText = sql;
            using SqliteDataReader reader = command.ExecuteReader();
            do
            {
                if (reader.FieldCount == 0)
                {
                    continue;
                }
                w.Write((byte)0x81);
                w.Write((ushort)reader.FieldCount);
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    w.Write(0);
                    w.Write((ushort)0x0001);
                    w.Write((byte)0xE7);
                    w.Write((ushort)8000);
                    w.Write(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 });
                    BVarChar(w, reader.GetName(i));
                }
                long rows = 0;
                for (; reader.Read(); rows++)
                {
                    w.Write((byte)0xD1);
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        if (reader.IsDBNull(i))
                        {
                            w.Write((ushort)0xFFFF);
                            continue;
                        }
                        byte[] value = Encoding.Unicode.GetBytes(Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture));
                        w.Write((ushort)value.Length);
                        w.Write(value);
                    }
                }
                Done(w, 0x10 | 0x01, 0xC1, rows);
            }
            while (reader.NextResult());
            int affected = reader.RecordsAffected;
            Done(w, (ushort)(affected >= 0 ? 0x10 : 0), 0xC3, Math.Max(affected, 0));
        }
        catch (SqliteException ex)
        {
            Error(w, 50000, 16, ex.Message);
            Done(w, 0x02, 0, 0);
        }
    }

    private static void Error(BinaryWriter w, int number, byte severity, string message)
    {
        w.Write((byte)0xAA);
        w.Write((ushort)(4 + 1 + 1 + 2 + message.Length * 2 + 1 + ServerName.Length * 2 + 1 + 4));
        w.Write(number);
        w.Write((byte)1);
        w.Write(severity);
        w.Write((ushort)message.Length);
        w.Write(Encoding.Unicode.GetBytes(message));
        BVarChar(w, ServerName);
        BVarChar(w, "");
        w.Write(1);
    }

    private static void Done(BinaryWriter w, ushort status, ushort command, long count)
    {
        w.Write((byte)0xFD);
        w.Write(status);
        w.Write(command);
        w.Write(count);
    }

    private static void BVarChar(BinaryWriter w, string text)
    {
        w.Write((byte)text.Length);
        w.Write(Encoding.Unicode.GetBytes(text));
    }
}
