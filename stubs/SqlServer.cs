/*
 * Stand-in for SQL Server, which can't be had here: a small TDS 7.4 listener on this machine
 * (127.0.0.1, port 1433, where RazorPayin points) that speaks as much of the protocol as Mono's
 * SqlClient needs for the site's two stored procedures, as src/App_Data/schema.sql defines them.
 * Clientdata stores a row from its parameters; Clientstransactiondetails returns every stored row.
 * Rows live in memory while it runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

class SqlServer
{
    static readonly string[] Columns = { "UserName", "Emailid", "MobileNo", "Oderid", "Paymentid", "Amount", "Productname", "Transferdate" };
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    static readonly List<Dictionary<string, string>> Rows = new List<Dictionary<string, string>>();

    static void Main()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 1433);
        listener.Start();
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)).Start();
        }
    }

    // Serves one connection until the client goes: each request message gets one reply message.
    static void Serve(TcpClient client)
    {
        using (client)
        try
        {
            NetworkStream stream = client.GetStream();
            byte type;
            byte[] body;
            while ((body = Receive(stream, out type)) != null)
            {
                MemoryStream reply = new MemoryStream();
                BinaryWriter w = new BinaryWriter(reply);
                if (type == 0x12)
                {
                    // PRELOGIN: VERSION and ENCRYPTION (0x02, not supported), so no TLS follows.
                    w.Write(new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 14, 0, 0, 0, 0, 0, 2 });
                }
                else if (type == 0x10)
                {
                    // LOGIN7: any login is taken. LOGINACK, the collation, DONE.
                    w.Write((byte)0xAD);
                    w.Write((short)18);
                    w.Write((byte)1);
                    w.Write(new byte[] { 0x74, 0, 0, 4 });
                    w.Write((byte)4);
                    w.Write(Encoding.Unicode.GetBytes("stub"));
                    w.Write(new byte[] { 14, 0, 0, 0 });
                    w.Write((byte)0xE3);
                    w.Write((short)8);
                    w.Write((byte)7);
                    w.Write((byte)5);
                    w.Write(Collation);
                    w.Write((byte)0);
                    Done(w, 0xFD, 0, 0);
                }
                else if (type == 0x03)
                {
                    Call(body, w);
                }
                else
                {
                    Done(w, 0xFD, 0, 0);
                }
                Send(stream, reply.ToArray());
            }
        }
        catch (IOException)
        {
        }
    }

    // RPC: the procedure's name and its nvarchar parameters, then the procedure's result.
    static void Call(byte[] body, BinaryWriter w)
    {
        int p = BitConverter.ToInt32(body, 0);
        int length = BitConverter.ToUInt16(body, p);
        string procedure = Encoding.Unicode.GetString(body, p + 2, 2 * length).TrimEnd();
        p += 2 + 2 * length + 2;
        Dictionary<string, string> parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        while (p < body.Length)
        {
            string name = Encoding.Unicode.GetString(body, p + 1, 2 * body[p]).TrimStart('@');
            p += 1 + 2 * body[p] + 1 + 1 + 2 + 5;
            length = BitConverter.ToUInt16(body, p);
            p += 2;
            parameters[name] = length == 0xFFFF ? null : Encoding.Unicode.GetString(body, p, length);
            p += length == 0xFFFF ? 0 : length;
        }
        if (procedure.Equals("Clientdata", StringComparison.OrdinalIgnoreCase))
        {
            lock (Rows)
            {
                Rows.Add(parameters);
            }
            Done(w, 0xFF, 0x10, 1);
        }
        else if (procedure.Equals("Clientstransactiondetails", StringComparison.OrdinalIgnoreCase))
        {
            w.Write((byte)0x81);
            w.Write((short)Columns.Length);
            foreach (string column in Columns)
            {
                w.Write(0);
                w.Write((short)1);
                w.Write((byte)0xE7);
                w.Write((short)8000);
                w.Write(Collation);
                w.Write((byte)column.Length);
                w.Write(Encoding.Unicode.GetBytes(column));
            }
            lock (Rows)
            {
                foreach (Dictionary<string, string> row in Rows)
                {
                    w.Write((byte)0xD1);
                    foreach (string column in Columns)
                    {
                        string value;
                        row.TryGetValue(column, out value);
                        byte[] text = value == null ? null : Encoding.Unicode.GetBytes(value);
                        w.Write(text == null ? (ushort)0xFFFF : (ushort)text.Length);
                        w.Write(text ?? new byte[0]);
                    }
                }
                Done(w, 0xFF, 0x10, Rows.Count);
            }
        }
        w.Write((byte)0x79);
        w.Write(0);
        Done(w, 0xFE, 0, 0);
    }

    static void Done(BinaryWriter w, byte token, short status, long count)
    {
        w.Write(token);
        w.Write(status);
        w.Write((short)0);
        w.Write(count);
    }

    // One message from the client: packets up to the one whose status marks it the last.
    static byte[] Receive(Stream stream, out byte type)
    {
        MemoryStream body = new MemoryStream();
        byte[] header = new byte[8];
        type = 0;
        do
        {
            if (!Fill(stream, header))
            {
                return null;
            }
            byte[] part = new byte[(header[2] << 8 | header[3]) - 8];
            if (!Fill(stream, part))
            {
                return null;
            }
            body.Write(part, 0, part.Length);
            type = header[0];
        } while ((header[1] & 1) == 0);
        return body.ToArray();
    }

    static bool Fill(Stream stream, byte[] buffer)
    {
        for (int n = 0, read; n < buffer.Length; n += read)
        {
            if ((read = stream.Read(buffer, n, buffer.Length - n)) == 0)
            {
                return false;
            }
        }
        return true;
    }

    // A reply message of type 0x04, in packets of at most 4096 bytes.
    static void Send(Stream stream, byte[] data)
    {
        int offset = 0;
        do
        {
            int n = Math.Min(4088, data.Length - offset);
            bool last = offset + n == data.Length;
            stream.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, 1, 0 }, 0, 8);
            stream.Write(data, offset, n);
            offset += n;
        } while (offset < data.Length);
    }
}
