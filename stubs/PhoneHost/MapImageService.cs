// Stand-in for the map image web service (a renderer): on 127.0.0.1, at a free port, it answers
// each request with a PNG of the requested w x h in one flat colour, or with 401 and a short text
// where app_id or app_code is missing or empty, and prints each request line it gets.
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.IO.Hashing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

internal static class MapImageService
{
    /// <summary>Starts the service and points the library at it, unless MAP_IMAGE_SERVICE is set already.</summary>
    public static void Start()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        if (Environment.GetEnvironmentVariable("MAP_IMAGE_SERVICE") == null)
            Environment.SetEnvironmentVariable("MAP_IMAGE_SERVICE", "http://127.0.0.1:" + port + "/mia/1.6/");
        new Thread(() =>
        {
            while (true)
                Answer(listener.GetContext());
        }) { IsBackground = true }.Start();
    }

    private static void Answer(HttpListenerContext context)
    {
        HttpListenerRequest request = context.Request;
        Console.WriteLine("service: " + request.HttpMethod + " " + request.RawUrl + " HTTP/" + request.ProtocolVersion);
        byte[] body;
        if (string.IsNullOrEmpty(request.QueryString["app_id"]) || string.IsNullOrEmpty(request.QueryString["app_code"]))
        {
            context.Response.StatusCode = 401;
            body = Encoding.UTF8.GetBytes("app_id and app_code are required");
        }
        else
        {
            context.Response.ContentType = "image/png";
            body = Png(int.Parse(request.QueryString["w"] ?? "512"), int.Parse(request.QueryString["h"] ?? "512"));
        }
        context.Response.OutputStream.Write(body);
        context.Response.Close();
    }

    private static byte[] Png(int width, int height)
    {
        byte[] colour = { 0xc8, 0xdc, 0xb4 };
        var rows = new byte[(width * 3 + 1) * height];
        for (int i = 0; i < rows.Length; i++)
        {
            int column = i % (width * 3 + 1);
            rows[i] = column == 0 ? (byte)0 : colour[(column - 1) % 3];
        }
        var data = new MemoryStream();
        using (var zlib = new ZLibStream(data, CompressionLevel.Fastest, true))
            zlib.Write(rows);
        var header = new byte[13];
        BinaryPrimitives.WriteInt32BigEndian(header, width);
        BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
        header[8] = 8;   // bits a sample
        header[9] = 2;   // RGB
        var png = new MemoryStream();
        png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
        Chunk(png, "IHDR", header);
        Chunk(png, "IDAT", data.ToArray());
        Chunk(png, "IEND", new byte[0]);
        return png.ToArray();
    }

    private static void Chunk(Stream png, string type, byte[] data)
    {
        byte[] chunk = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
        var number = new byte[4];
        BinaryPrimitives.WriteInt32BigEndian(number, data.Length);
        png.Write(number);
        png.Write(chunk);
        BinaryPrimitives.WriteUInt32BigEndian(number, Crc32.HashToUInt32(chunk));
        png.Write(number);
    }
}
