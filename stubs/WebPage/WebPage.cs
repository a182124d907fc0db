// Stand-in for the public web page that RateAppController's connection check reads: a small loopback HTTP
// server that answers every request (the game reaches it as its http_proxy) with the page file beside it.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class WebPage
{
    public static void Main(string[] args)
    {
        TcpListener listener = Start(int.Parse(args[0]));
        Console.WriteLine("serving page.html on http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        Thread.Sleep(Timeout.Infinite);
    }

    /// <summary>Listens on 127.0.0.1 (port 0: any free one) and serves on a background thread.</summary>
    public static TcpListener Start(int port)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        byte[] page = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "page.html"));
        new Thread(() =>
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                using (client) Serve(client.GetStream(), page);
            }
        }) { IsBackground = true }.Start();
        return listener;
    }

    static void Serve(NetworkStream stream, byte[] page)
    {
        var reader = new StreamReader(stream, Encoding.ASCII);
        while (!string.IsNullOrEmpty(reader.ReadLine())) { }
        byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/html; charset=utf-8\r\nContent-Length: "
            + page.Length + "\r\nConnection: close\r\n\r\n");
        stream.Write(head, 0, head.Length);
        stream.Write(page, 0, page.Length);
    }
}
