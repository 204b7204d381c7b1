// Stand-in for MonoTorrent.Streaming: serves a torrent file's bytes, as they lie on disk, over loopback HTTP.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using MonoTorrent.Client;

namespace MonoTorrent.Streaming
{
    public interface IUriStream : IDisposable
    {
        Uri Uri { get; }
    }

    public class StreamProvider
    {
        private readonly TorrentManager _manager;

        internal StreamProvider(TorrentManager manager) { _manager = manager; }

        /// <summary>With prebuffer the task waits until the file is complete on disk (no peers can bring it sooner).</summary>
        public async Task<IUriStream> CreateHttpStreamAsync(ITorrentManagerFile file, bool prebuffer = true,
            CancellationToken token = default)
        {
            if (!_manager.Files.Contains(file)) throw new ArgumentException("The file is not in this torrent", nameof(file));
            while (prebuffer && !TorrentManager.IsComplete(file))
                await Task.Delay(200, token);
            return new HttpStream(file);
        }

        private sealed class HttpStream : IUriStream
        {
            private readonly HttpListener _listener = new();
            private readonly ITorrentManagerFile _file;

            public HttpStream(ITorrentManagerFile file)
            {
                _file = file;
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                var port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                var prefix = $"http://127.0.0.1:{port}/";
                _listener.Prefixes.Add(prefix);
                _listener.Start();
                Uri = new Uri(prefix + Uri.EscapeDataString(file.Path.Split('/')[^1]));
                _ = Task.Run(Serve);
            }

            public Uri Uri { get; }

            private async Task Serve()
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = await _listener.GetContextAsync(); }
                    catch (Exception) { return; }
                    try
                    {
                        using var response = context.Response;
                        if (!File.Exists(_file.FullPath))
                        {
                            response.StatusCode = 404;
                            continue;
                        }

                        await using var fs = new FileStream(_file.FullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        // Range headers are ignored, so every request gets the whole file from its
                        // start, whereas MonoTorrent's stream answers ranged requests so players
                        // can seek.
                        response.ContentLength64 = fs.Length;
                        await fs.CopyToAsync(response.OutputStream);
                    }
                    catch (Exception) { /* the client went away */ }
                }
            }

            public void Dispose()
            {
                if (_listener.IsListening) _listener.Stop();
                _listener.Close();
            }
        }
    }
}
