using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using MonoTorrent;
using MonoTorrent.Client;
using MonoTorrent.Streaming;
using Path = System.IO.Path;

namespace RutorWidget.TorrentDownloader;

/// <summary>
/// One download or stream: its settings folder under Statics.SdPath (tor.set and tor.torrent), its
/// manager in the shared engine and the row's views the adapter hands it.
/// </summary>
public class TorrentDownloader
{
    /// <summary>MessageId of the ad slot placeholder the downloads list keeps at AdPlace[0] - 1.</summary>
    public const int AdPlaceholderId = 999999;

    private const string TorrentFileName = "tor.torrent";
    private static readonly ClientEngine Engine = new();
    private static readonly HttpClient Http = new() { Timeout = TimeSpan.FromSeconds(30) };

    private TextView? _textShareTv;
    private CancellationTokenSource? _buffering;

    public int MessageId;
    public Button? ButtonPlay;
    public Button? ButtonDelete;
    public Button? ButtonStop;
    public Button? ButtonShareTv;
    public TextView? DownloadOrPlayText;
    public Bitmap? Image;
    public TorrentDownloaderSettings Settings;
    public bool IsBuffering;
    public TorrentManager? Manager;
    public IUriStream? UriStream;
    public Torrent Torrent;

    /// <summary>The share hint shows the stream's address whenever the row binds it.</summary>
    public TextView? TextShareTv
    {
        get => _textShareTv;
        set
        {
            _textShareTv = value;
            if (value != null && UriStream != null) value.Text = UriStream.Uri.ToString();
        }
    }

    private TorrentDownloader(int messageId)
    {
        MessageId = messageId;
    }

    public TorrentDownloader(TorrentDownloaderSettings settings, Torrent torrent)
    {
        Settings = settings;
        Torrent = torrent;
        MessageId = settings.VlcRequestCode;
        Image = Statics.Bitmap;
    }

    /// <summary>The file played or shared: the one the settings name.</summary>
    public ITorrentManagerFile? FileToPlay => Manager?.Files[Settings.IndexOfFileToPlay];

    public bool CheckForRightUri()
    {
        return UriStream?.Uri is { IsAbsoluteUri: true } uri && uri.Scheme == Uri.UriSchemeHttp && uri.Port > 0;
    }

    public void EnableButtons()
    {
        if (ButtonStop != null) ButtonStop.Enabled = true;
        if (ButtonDelete != null) ButtonDelete.Enabled = true;
    }

    /// <summary>Fetches the .torrent and adds a download (true) or a stream (false); see StartNewAsync.</summary>
    public static void StartNew(Activity activity, string torrentUri, bool isDownloadOrPlay)
    {
        _ = StartNewAsync(activity, torrentUri, isDownloadOrPlay);
    }

    /// <summary>
    /// Returns the new entry, or null when the .torrent could not be fetched or read (logged) or the
    /// torrent is already in the list (its screen opens again).
    /// </summary>
    public static async Task<TorrentDownloader?> StartNewAsync(Activity activity, string torrentUri, bool isDownloadOrPlay)
    {
        byte[] data;
        Torrent torrent;
        try
        {
            data = await Http.GetByteArrayAsync(torrentUri);
            torrent = Torrent.Load(data);
        }
        catch (Exception e)
        {
            Statics.Log($"ERROR on TorrentDownloader - StartNew({torrentUri}) -> {e.Message}", true);
            Statics.ShowToast(activity, "Не удалось открыть torrent файл");
            return null;
        }

        var id = torrent.InfoHash.ToHex();
        if (Statics.TorrentDownloaders.Any(x => x.Settings?.Id == id))
        {
            activity.RunOnUiThread(() => activity.StartActivity(new Intent(activity, typeof(DownloaderActivity))));
            return null;
        }

        var folder = Path.Combine(Statics.SdPath, id);
        Directory.CreateDirectory(folder);
        await File.WriteAllBytesAsync(Path.Combine(folder, TorrentFileName), data);
        var settings = new TorrentDownloaderSettings(isDownloadOrPlay, folder, id);
        // The largest file is the one to play; a stream fetches only that file.
        var largest = torrent.Files.IndexOf(torrent.Files.OrderByDescending(f => f.Length).First());
        settings.IndexOfFileToPlay = largest;
        settings.IndexesOfFilesToDownload = isDownloadOrPlay ? Enumerable.Range(0, torrent.Files.Count).ToArray() : new[] { largest };
        settings.SaveSettings();

        var downloader = new TorrentDownloader(settings, torrent);
        await downloader.AddToEngineAsync();
        activity.RunOnUiThread(() =>
        {
            AddToList(downloader);
            downloader.StartService(activity);
            activity.StartActivity(new Intent(activity, typeof(DownloaderActivity)));
        });
        await downloader.StartAsync();
        return downloader;
    }

    /// <summary>
    /// Brings back every download whose folder under Statics.SdPath holds a tor.set and starts it
    /// again with its service, whose notification opens the downloads screen.
    /// </summary>
    public static void LoadSaved()
    {
        if (!Directory.Exists(Statics.SdPath)) return;
        foreach (var folder in Directory.GetDirectories(Statics.SdPath).OrderBy(Directory.GetCreationTimeUtc))
        {
            if (!File.Exists(Path.Combine(folder, "tor.set"))) continue;
            var settings = TorrentDownloaderSettings.LoadSettings(Path.GetFileName(folder));
            if (settings == null || Statics.TorrentDownloaders.Any(x => x.Settings?.Id == settings.Id)) continue;
            try
            {
                // The folder may have moved with the storage; the files follow the folder.
                settings.CashDirectory = folder;
                var downloader = new TorrentDownloader(settings, Torrent.Load(Path.Combine(folder, TorrentFileName)));
                downloader.AddToEngineAsync().GetAwaiter().GetResult();
                AddToList(downloader);
                downloader.StartService(Application.Context);
                _ = downloader.StartAsync();
            }
            catch (Exception e)
            {
                Statics.Log($"ERROR on TorrentDownloader - LoadSaved({folder}) -> {e.Message}", true);
            }
        }
    }

    /// <summary>Stops the torrent, ends its stream and its entry in the list, and deletes its folder.</summary>
    public async Task DeleteAsync()
    {
        Statics.TorrentDownloaders.Remove(this);
        await StopAsync();
        StopTv();
        if (Manager != null) await Engine.RemoveAsync(Manager);
        try
        {
            if (Directory.Exists(Settings.CashDirectory)) Directory.Delete(Settings.CashDirectory, true);
        }
        catch (Exception e)
        {
            Statics.Log($"ERROR on TorrentDownloader - Delete -> {e.Message}", true);
        }
    }

    /// <summary>Starts the torrent; a stream then buffers its file, in the background, until the player can have it.</summary>
    public async Task StartAsync()
    {
        if (Manager == null) return;
        await Manager.StartAsync();
        if (!Settings.IsDownloadOrPlay && UriStream == null && !IsBuffering) _ = BufferAsync();
    }

    private async Task BufferAsync()
    {
        _buffering = new CancellationTokenSource();
        IsBuffering = true;
        try
        {
            SetStream(await Manager.StreamProvider.CreateHttpStreamAsync(FileToPlay!, true, _buffering.Token));
        }
        catch (OperationCanceledException)
        {
        }
        catch (Exception e)
        {
            Statics.Log($"ERROR on TorrentDownloader - buffering -> {e.Message}", true);
        }
        finally
        {
            IsBuffering = false;
        }
    }

    /// <summary>
    /// Makes the file at index the stream's only file, from its start, ends the old stream address and
    /// streams the new file; the file that already plays stays as it is.
    /// </summary>
    public async Task ChangeFileAsync(int index)
    {
        if (Manager == null || index == Settings.IndexOfFileToPlay) return;
        Settings.IndexOfFileToPlay = index;
        Settings.IndexesOfFilesToDownload = new[] { index };
        Settings.VideoPosition = "0#0";
        Settings.SaveSettings();
        await SetFilePrioritiesAsync();
        StopTv();
        await StartAsync();
    }

    public async Task StopAsync()
    {
        _buffering?.Cancel();
        if (Manager != null) await Manager.StopAsync();
    }

    /// <summary>Serves the file over HTTP, for a TV on the same network; its address shows in the share text.</summary>
    public async Task ShareTvAsync()
    {
        if (Manager == null || UriStream != null) return;
        SetStream(await Manager.StreamProvider.CreateHttpStreamAsync(FileToPlay!, false));
    }

    public void StopTv()
    {
        UriStream?.Dispose();
        UriStream = null;
    }

    /// <summary>Starts the foreground service of this entry's mode unless it runs already.</summary>
    public void StartService(Context context)
    {
        if (Settings.IsDownloadOrPlay && !Statics.DownloaderDaemonServiceIsRunning)
            context.StartForegroundService(new Intent(context, typeof(DownloaderDaemonService)));
        if (!Settings.IsDownloadOrPlay && !Statics.StreamerDaemonServiceIsRunning)
            context.StartForegroundService(new Intent(context, typeof(StreamerDaemonService)));
    }

    private void SetStream(IUriStream stream)
    {
        UriStream = stream;
        TextShareTv = _textShareTv;
    }

    private async Task AddToEngineAsync()
    {
        // The list is the record of downloads: a manager it no longer holds (say, after the list was
        // cleared) gives way to this one.
        var stale = Engine.Torrents.FirstOrDefault(m => m.Torrent.InfoHash.Equals(Torrent.InfoHash));
        if (stale != null)
        {
            await stale.StopAsync();
            await Engine.RemoveAsync(stale);
        }

        Manager = Settings.IsDownloadOrPlay
            ? await Engine.AddAsync(Torrent, Settings.CashDirectory)
            : await Engine.AddStreamingAsync(Torrent, Settings.CashDirectory);
        await SetFilePrioritiesAsync();
    }

    private async Task SetFilePrioritiesAsync()
    {
        var wanted = Settings.IndexesOfFilesToDownload ?? Enumerable.Range(0, Manager.Files.Count).ToArray();
        for (var i = 0; i < Manager.Files.Count; i++)
            await Manager.SetFilePriorityAsync(Manager.Files[i], wanted.Contains(i) ? Priority.Normal : Priority.DoNotDownload);
    }

    /// <summary>
    /// DownloaderListAdapter shows the ad row at AdPlace[0] - 1 and never binds the entry there, so
    /// the list keeps a placeholder at that index whenever a download would otherwise take it.
    /// </summary>
    private static void AddToList(TorrentDownloader downloader)
    {
        if (Statics.TorrentDownloaders.Count == AdSlot)
            Statics.TorrentDownloaders.Add(new TorrentDownloader(AdPlaceholderId));
        Statics.TorrentDownloaders.Add(downloader);
    }

    private static int AdSlot => Statics.AdPlace![0] - 1;
}
