// Stand-in for MonoTorrent (namespace MonoTorrent): a real bencode .torrent parser (name, files, info hash); no trackers or pieces kept.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace MonoTorrent
{
    /// <summary>
    /// Turns .torrent bytes into a name, a file list and an info hash. Every Load overload ends in
    /// the byte-array one, which parses with BEncodeReader, takes the files from "files" or else
    /// from a single "length", and hashes the info value's bytes exactly as they lie in the input.
    /// Any other exception it meets is rethrown as a TorrentException.
    /// </summary>
    public enum Priority { DoNotDownload = 0, Lowest = 1, Low = 2, Normal = 4, High = 8, Highest = 16, Immediate = 32 }

    public class TorrentException : Exception
    {
        public TorrentException(string message, Exception? inner = null) : base(message, inner) { }
    }

    /// <summary>SHA-1 of the bencoded info dictionary.</summary>
    public class InfoHash : IEquatable<InfoHash>
    {
        private readonly byte[] _hash;
        public InfoHash(byte[] hash) { _hash = hash; }
        public byte[] ToArray() => (byte[])_hash.Clone();
        public string ToHex() => Convert.ToHexString(_hash);
        public bool Equals(InfoHash? other) => other != null && _hash.AsSpan().SequenceEqual(other._hash);
        public override bool Equals(object? obj) => Equals(obj as InfoHash);
        public override int GetHashCode() => BitConverter.ToInt32(_hash, 0);
        public override string ToString() => ToHex();
    }

    public class TorrentFile
    {
        internal TorrentFile(string path, long length) { Path = path; Length = length; }
        /// <summary>Path inside the torrent, segments joined by '/'.</summary>
        public string Path { get; }
        public long Length { get; }
    }

    public class Torrent
    {
        private Torrent(string name, IList<TorrentFile> files, InfoHash infoHash)
        {
            Name = name;
            Files = files;
            InfoHash = infoHash;
        }

        public string Name { get; }
        public IList<TorrentFile> Files { get; }
        public InfoHash InfoHash { get; }
        public long Size => Files.Sum(f => f.Length);

        public static Torrent Load(string path) => Load(File.ReadAllBytes(path));

        public static Torrent Load(Stream stream)
        {
            using var ms = new MemoryStream();
            stream.CopyTo(ms);
            return Load(ms.ToArray());
        }

        /// <summary>Throws TorrentException when the data is not a bencoded torrent with a name and files.</summary>
        public static Torrent Load(byte[] data)
        {
            try
            {
                var reader = new BEncodeReader(data);
                if (reader.Read() is not Dictionary<string, object> root || reader.Position != data.Length)
                    throw new TorrentException("The torrent is not a single bencoded dictionary");
                if (!root.TryGetValue("info", out var infoValue) || infoValue is not Dictionary<string, object> info)
                    throw new TorrentException("The torrent has no info dictionary");
                var name = Text(info, "name") ?? throw new TorrentException("The torrent has no name");
                var files = new List<TorrentFile>();
                if (info.TryGetValue("files", out var list) && list is List<object> entries)
                {
                    foreach (var entry in entries.Cast<Dictionary<string, object>>())
                    {
                        var segments = ((List<object>)entry["path"]).Select(s => Encoding.UTF8.GetString((byte[])s));
                        files.Add(new TorrentFile(string.Join("/", segments), (long)entry["length"]));
                    }
                }
                else if (info.TryGetValue("length", out var length) && length is long single)
                {
                    files.Add(new TorrentFile(name, single));
                }

                if (files.Count == 0) throw new TorrentException("The torrent lists no files");
                var hash = SHA1.HashData(data.AsSpan(reader.InfoStart, reader.InfoEnd - reader.InfoStart));
                return new Torrent(name, files, new InfoHash(hash));
            }
            catch (Exception e) when (e is not TorrentException)
            {
                throw new TorrentException("Invalid torrent: " + e.Message, e);
            }
        }

        private static string? Text(Dictionary<string, object> dict, string key) =>
            dict.TryGetValue(key, out var v) && v is byte[] b ? Encoding.UTF8.GetString(b) : null;
    }

    /// <summary>Reads bencode: integers as long, strings as byte[], lists, dictionaries with UTF-8 keys.
    /// Remembers where the top-level "info" value lies so its bytes can be hashed as written.</summary>
    internal class BEncodeReader
    {
        private readonly byte[] _data;
        public int Position;
        public int InfoStart, InfoEnd;

        public BEncodeReader(byte[] data) { _data = data; }

        public object Read(int depth = 0)
        {
            var c = (char)_data[Position];
            if (c == 'i')
            {
                Position++;
                return long.Parse(Until('e'));
            }

            if (c == 'l' || c == 'd')
            {
                Position++;
                var list = new List<object>();
                var dict = new Dictionary<string, object>();
                while (_data[Position] != 'e')
                {
                    if (c == 'l')
                    {
                        list.Add(Read(depth + 1));
                        continue;
                    }

                    var key = Encoding.UTF8.GetString((byte[])Read(depth + 1));
                    var start = Position;
                    dict[key] = Read(depth + 1);
                    if (depth == 0 && key == "info") (InfoStart, InfoEnd) = (start, Position);
                }

                Position++;
                return c == 'l' ? list : dict;
            }

            if (!char.IsDigit(c)) throw new TorrentException($"Unexpected '{c}' at {Position}");
            var len = int.Parse(Until(':'));
            var bytes = _data.AsSpan(Position, len).ToArray();
            Position += len;
            return bytes;
        }

        private string Until(char end)
        {
            var i = Array.IndexOf(_data, (byte)end, Position);
            if (i < 0) throw new TorrentException($"Missing '{end}' after {Position}");
            var s = Encoding.ASCII.GetString(_data, Position, i - Position);
            Position = i + 1;
            return s;
        }
    }
}
