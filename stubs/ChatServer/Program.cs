// Stand-in for the game's chat server (the real one can't be had), for TalkSystem to talk to.
// Listens on 127.0.0.1:1983. Frames both ways: int32 kind, int32 length, that many bytes (UTF-8 text
// or the save), little-endian, as TalkSystem's 信息打包/信息解码.
// On connect a client gets kind 1 "*<id>*<welcome>"; kind 6 from a client goes to every client;
// kind 4 stores the uploaded save (one store for the server); kind 5 is answered with kind 5 holding it;
// kind 1 is printed. Each line typed here goes to every client as kind 1 (the GM speaking);
// the line /upload sends kind 4 (please upload) to every client instead.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

class Client
{
    public int Id;
    public TcpClient Tcp;
    public NetworkStream Stream;
}

static class Program
{
    const int Port = 1983;
    const int MaxLength = 4194304; // TalkSystem's receive buffer

    static readonly List<Client> clients = new List<Client>();
    static int lastId;
    static byte[] save; // the last uploaded save

    static async Task Main()
    {
        var listener = new TcpListener(IPAddress.Loopback, Port);
        listener.Start();
        Console.WriteLine("chat server on 127.0.0.1:" + Port + " (type a line to speak as GM, /upload to ask for saves)");
        new Thread(ReadConsole) { IsBackground = true }.Start();
        while (true)
        {
            TcpClient tcp = await listener.AcceptTcpClientAsync();
            _ = Serve(tcp);
        }
    }

    // One client: welcome it, then read frames until it goes.
    static async Task Serve(TcpClient tcp)
    {
        var c = new Client { Id = Interlocked.Increment(ref lastId), Tcp = tcp, Stream = tcp.GetStream() };
        lock (clients) clients.Add(c);
        Console.WriteLine("client " + c.Id + " connected from " + tcp.Client.RemoteEndPoint);
        Send(c, 1, Encoding.UTF8.GetBytes("*" + c.Id + "*欢迎来到侠客论坛！"));
        try
        {
            var head = new byte[8];
            while (true)
            {
                // ReadExactly waits for the whole frame, however TCP splits or joins it
                await c.Stream.ReadExactlyAsync(head);
                int kind = BinaryPrimitives.ReadInt32LittleEndian(head);
                int length = BinaryPrimitives.ReadInt32LittleEndian(head.AsSpan(4));
                if (length < 0 || length > MaxLength)
                {
                    Console.WriteLine("client " + c.Id + " sent a bad length " + length + ", dropping it");
                    break;
                }
                var body = new byte[length];
                await c.Stream.ReadExactlyAsync(body);
                Handle(c, kind, body);
            }
        }
        catch (IOException)
        {
            // closed or reset by the client
        }
        lock (clients) clients.Remove(c);
        tcp.Close();
        Console.WriteLine("client " + c.Id + " disconnected");
    }

    static void Handle(Client c, int kind, byte[] body)
    {
        switch (kind)
        {
            case 1:
                Console.WriteLine("client " + c.Id + " says: " + Encoding.UTF8.GetString(body));
                break;
            case 4:
                save = body;
                Console.WriteLine("client " + c.Id + " upload " + body.Length + " bytes");
                break;
            case 5:
                byte[] s = save;
                if (s == null)
                {
                    Console.WriteLine("client " + c.Id + " asks for the save, none uploaded yet");
                    break;
                }
                Send(c, 5, s);
                Console.WriteLine("client " + c.Id + " download " + s.Length + " bytes");
                break;
            case 6:
                Console.WriteLine("client " + c.Id + " to all: " + Encoding.UTF8.GetString(body));
                SendAll(6, body);
                break;
            default:
                Console.WriteLine("client " + c.Id + " kind " + kind + " (" + body.Length + " bytes) ignored");
                break;
        }
    }

    // Lines typed at the server: /upload asks every client for its save, anything else is the GM speaking.
    static void ReadConsole()
    {
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line == "")
                continue;
            if (line == "/upload")
            {
                int n = SendAll(4, new byte[0]);
                Console.WriteLine("asked " + n + " client(s) to upload");
            }
            else
            {
                int n = SendAll(1, Encoding.UTF8.GetBytes(line));
                Console.WriteLine("GM to " + n + " client(s): " + line);
            }
        }
    }

    static int SendAll(int kind, byte[] body)
    {
        Client[] all;
        lock (clients) all = clients.ToArray();
        foreach (Client c in all)
            Send(c, kind, body);
        return all.Length;
    }

    static void Send(Client c, int kind, byte[] body)
    {
        var frame = new byte[8 + body.Length];
        BinaryPrimitives.WriteInt32LittleEndian(frame, kind);
        BinaryPrimitives.WriteInt32LittleEndian(frame.AsSpan(4), body.Length);
        body.CopyTo(frame, 8);
        try
        {
            lock (c) c.Stream.Write(frame);
        }
        catch (Exception e) when (e is IOException || e is ObjectDisposedException)
        {
            // the client is gone; its own reader notices and removes it
        }
    }
}
