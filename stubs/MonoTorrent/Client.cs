// Stand-in for MonoTorrent.Client (ClientEngine, TorrentManager, TorrentState): no peers, so nothing is ever
// downloaded; a file counts as complete only when it already lies in the save folder at its full length.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MonoTorrent.Streaming;

namespace MonoTorrent
{
    public interface ITorrentManagerFile
    {
        string Path { get; }
        string FullPath { get; }
        long Length { get; }
        Priority Priority { get; }
    }
}

namespace MonoTorrent.Client
{
    public enum TorrentState { Stopped, Hashing, Downloading, Seeding, Stopping, Error }

    public enum Reason { ReadFailure, WriteFailure }

    public class Error
    {
        public Error(Reason reason, Exception exception) { Reason = reason; Exception = exception; }
        public Reason Reason { get; }
        public Exception Exception { get; }
    }

    /// <summary>Transfer counters; without peers they stay at zero.</summary>
    public class ConnectionMonitor
    {
        public long DownloadSpeed => 0;
        public long UploadSpeed => 0;
        public long DataBytesDownloaded => 0;
    }

    public class ClientEngine
    {
        private readonly List<TorrentManager> _torrents = new();

        public IList<TorrentManager> Torrents
        {
            get { lock (_torrents) return _torrents.ToList(); }
        }

        public Task<TorrentManager> AddAsync(Torrent torrent, string saveDirectory) => Add(torrent, saveDirectory);

        /// <summary>Streaming managers favour the streamed file in the real engine; here both kinds behave alike.</summary>
        public Task<TorrentManager> AddStreamingAsync(Torrent torrent, string saveDirectory) => Add(torrent, saveDirectory);

        public Task RemoveAsync(TorrentManager manager)
        {
            if (manager.State != TorrentState.Stopped && manager.State != TorrentState.Error)
                throw new TorrentException("The manager must be stopped before it is removed");
            lock (_torrents) _torrents.Remove(manager);
            return Task.CompletedTask;
        }

        private Task<TorrentManager> Add(Torrent torrent, string saveDirectory)
        {
            lock (_torrents)
            {
                if (_torrents.Any(t => t.Torrent.InfoHash.Equals(torrent.InfoHash)))
                    throw new TorrentException("A manager for this torrent has already been registered");
                var manager = new TorrentManager(torrent, saveDirectory);
                _torrents.Add(manager);
                return Task.FromResult(manager);
            }
        }
    }

    public class TorrentManager
    {
        private volatile TorrentState _state = TorrentState.Stopped;

        internal TorrentManager(Torrent torrent, string saveDirectory)
        {
            Torrent = torrent;
            SavePath = saveDirectory;
            // Multi-file torrents keep their files in a folder named after the torrent, as the real engine does.
            ContainingDirectory = torrent.Files.Count == 1 && torrent.Files[0].Path == torrent.Name
                ? saveDirectory
                : Path.Combine(saveDirectory, torrent.Name);
            Files = torrent.Files.Select(f => (ITorrentManagerFile)new ManagerFile(f, ContainingDirectory)).ToList();
            StreamProvider = new StreamProvider(this);
        }

        public Torrent Torrent { get; }
        public string SavePath { get; }
        public string ContainingDirectory { get; }
        public IList<ITorrentManagerFile> Files { get; }
        public ConnectionMonitor Monitor { get; } = new();
        public StreamProvider StreamProvider { get; }
        public Error? Error { get; private set; }

        /// <summary>A running download whose wanted files appear on disk moves on to seeding.</summary>
        public TorrentState State
        {
            get
            {
                if (_state == TorrentState.Downloading && PartialProgress >= 100) _state = TorrentState.Seeding;
                return _state;
            }
        }

        /// <summary>Percent of the torrent's bytes whose file is complete on disk.</summary>
        public double Progress => Percent(Files);

        /// <summary>Percent over the files not marked DoNotDownload.</summary>
        public double PartialProgress => Percent(Files.Where(f => f.Priority != Priority.DoNotDownload).ToList());

        public Task SetFilePriorityAsync(ITorrentManagerFile file, Priority priority)
        {
            ((ManagerFile)file).Priority = priority;
            return Task.CompletedTask;
        }

        public async Task StartAsync()
        {
            if (_state != TorrentState.Stopped && _state != TorrentState.Error) return;
            Error = null;
            _state = TorrentState.Hashing;
            try
            {
                // The real engine checks the pieces here; the stand-in only looks at file lengths.
                await Task.Run(() => Directory.CreateDirectory(ContainingDirectory));
                _state = PartialProgress >= 100 ? TorrentState.Seeding : TorrentState.Downloading;
            }
            catch (Exception e)
            {
                Error = new Error(Reason.WriteFailure, e);
                _state = TorrentState.Error;
            }
        }

        public async Task StopAsync()
        {
            if (_state == TorrentState.Stopped) return;
            _state = TorrentState.Stopping;
            await Task.Yield();
            _state = TorrentState.Stopped;
        }

        private static double Percent(IList<ITorrentManagerFile> files)
        {
            long total = files.Sum(f => f.Length);
            if (total == 0) return 0;
            // A file counts only when its whole length is on disk, and its bytes are never hashed,
            // so a partly written file adds nothing, whereas MonoTorrent counts each verified
            // piece.
            long done = files.Where(IsComplete).Sum(f => f.Length);
            return done * 100.0 / total;
        }

        internal static bool IsComplete(ITorrentManagerFile file)
        {
            var info = new FileInfo(file.FullPath);
            return info.Exists && info.Length == file.Length;
        }

        private class ManagerFile : ITorrentManagerFile
        {
            public ManagerFile(TorrentFile file, string directory)
            {
                Path = file.Path;
                Length = file.Length;
                FullPath = System.IO.Path.Combine(directory, file.Path.Replace('/', System.IO.Path.DirectorySeparatorChar));
            }

            public string Path { get; }
            public string FullPath { get; }
            public long Length { get; }
            public Priority Priority { get; set; } = Priority.Normal;
        }
    }
}
