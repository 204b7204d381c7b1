// Stands in for the servers the app talks to: the catalogue server (categories, content, related, torrents),
// the picture hosts (reached through this server as an HTTP proxy) and the router's torrent-client RPC.
// A plain HTTP/1.1 server on 127.0.0.1, one request per connection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace Web
{
    /// <summary>
    /// Accepts connections in a background loop and serves each one on its own task. Serve reads
    /// the request line, the headers and a Content-Length body. Respond either handles the router
    /// RPC, recording each added URL in RouterAdds, or maps the path to a file under the data
    /// directory; a proxied absolute URL maps to hosts/HOST/PATH, and .json is added when only that
    /// file exists.
    /// </summary>
    public class WebServer : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly string _dataDir, _login, _password;
        public List<string> RouterAdds { get; } = new();
        // The port listened on (port 0 picks a free one at Start).
        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        public WebServer(int port, string dataDir, string login, string password)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _dataDir = Path.GetFullPath(dataDir);
            _login = login;
            _password = password;
        }

        public void Start()
        {
            _listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = await _listener.AcceptTcpClientAsync(); }
                    catch (Exception) { return; }
                    _ = Task.Run(() => Serve(client));
                }
            });
        }

        public void Dispose() => _listener.Stop();

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    var stream = client.GetStream();
                    var request = ReadLine(stream).Split(' ');
                    var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    for (var line = ReadLine(stream); line.Length > 0; line = ReadLine(stream))
                    {
                        int colon = line.IndexOf(':');
                        if (colon > 0) headers[line[..colon].Trim()] = line[(colon + 1)..].Trim();
                    }
                    var body = new byte[headers.TryGetValue("Content-Length", out var len) ? int.Parse(len) : 0];
                    for (int read = 0; read < body.Length;)
                        read += stream.Read(body, read, body.Length - read);
                    Respond(stream, request[0], request[1], headers, body);
                }
                catch (Exception e)
                {
                    Console.WriteLine("Web: " + e.Message);
                }
            }
        }

        private void Respond(Stream stream, string method, string target, Dictionary<string, string> headers, byte[] body)
        {
            // Absolute form (a proxy request): another host is served from hosts/HOST/PATH.
            string path = target;
            if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
            {
                var uri = new Uri(target);
                path = uri.IsLoopback ? uri.AbsolutePath : "/hosts/" + uri.Host + uri.AbsolutePath;
            }
            path = Uri.UnescapeDataString(path.Split('?')[0]);

            // Unlike a Transmission daemon, which answers 409 with an X-Transmission-Session-Id
            // header until the client sends it back, this stub checks only Basic credentials and
            // knows only torrent-add, whose reply carries no details of the added torrent.
            if (method == "POST" && path == "/transmission/rpc")
            {
                var expected = Convert.ToBase64String(Encoding.UTF8.GetBytes(_login + ":" + _password));
                if (!headers.TryGetValue("Authorization", out var auth) || auth != "Basic " + expected)
                {
                    Send(stream, 401, "text/plain", Encoding.UTF8.GetBytes("Unauthorized"),
                        "WWW-Authenticate: Basic realm=\"Transmission\"\r\n");
                    return;
                }
                using var json = JsonDocument.Parse(body);
                string url = null;
                if (json.RootElement.GetProperty("method").GetString() == "torrent-add")
                    url = json.RootElement.GetProperty("arguments").GetProperty("filename").GetString();
                if (url == null)
                {
                    Send(stream, 400, "application/json", Encoding.UTF8.GetBytes("{\"result\":\"unknown method\"}"));
                    return;
                }
                lock (RouterAdds) RouterAdds.Add(url);
                Console.WriteLine("torrent-add " + url);
                Send(stream, 200, "application/json", Encoding.UTF8.GetBytes("{\"result\":\"success\"}"));
                return;
            }

            string file = Path.GetFullPath(Path.Combine(_dataDir, path.TrimStart('/')));
            if (!File.Exists(file) && File.Exists(file + ".json")) file += ".json";
            if (method != "GET" || !file.StartsWith(_dataDir + Path.DirectorySeparatorChar) || !File.Exists(file))
            {
                Send(stream, 404, "text/plain", Encoding.UTF8.GetBytes("Not found"));
                return;
            }
            Send(stream, 200, ContentType(file), File.ReadAllBytes(file));
        }

        private static string ContentType(string file) => Path.GetExtension(file).ToLowerInvariant() switch
        {
            ".json" => "application/json; charset=utf-8",
            ".html" or ".htm" or "" => "text/html; charset=utf-8",
            ".png" => "image/png",
            ".jpg" or ".jpeg" => "image/jpeg",
            ".torrent" => "application/x-bittorrent",
            _ => "application/octet-stream"
        };

        private static void Send(Stream stream, int status, string type, byte[] content, string extra = "")
        {
            string reason = status switch { 200 => "OK", 401 => "Unauthorized", 404 => "Not Found", _ => "Bad Request" };
            var head = $"HTTP/1.1 {status} {reason}\r\nContent-Type: {type}\r\nContent-Length: {content.Length}\r\n" +
                       extra + "Connection: close\r\n\r\n";
            stream.Write(Encoding.ASCII.GetBytes(head));
            stream.Write(content);
        }

        private static string ReadLine(Stream stream)
        {
            var line = new StringBuilder();
            for (int b = stream.ReadByte(); b != '\n'; b = stream.ReadByte())
            {
                if (b < 0) throw new IOException("connection closed");
                if (b != '\r') line.Append((char)b);
            }
            return line.ToString();
        }
    }
}
