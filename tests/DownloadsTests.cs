using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using MonoTorrent;
using MonoTorrent.Client;
using RutorWidget;
using RutorWidget.TorrentDownloader;
using Xunit;
using Downloader = RutorWidget.TorrentDownloader.TorrentDownloader;

namespace Tests
{
    /// <summary>
    /// Downloads and streams of stubs/Web/data/torrents/sample.torrent: "Sample.Movie.2024" holding
    /// Sample.Movie.2024.mkv (40000 bytes) and Sample.Movie.2024.srt (1200 bytes). No peers exist, so a
    /// file completes only when a test puts it on disk.
    /// </summary>
    public class DownloadsTests
    {
        private static Task<Downloader> Start(TestApp app, bool isDownloadOrPlay, string name = "sample.torrent") =>
            Downloader.StartNewAsync(AndroidHost.Launch(typeof(DownloaderActivity)), app.Settings.TorrentUri + name, isDownloadOrPlay);

        private static View Row(int position) => AndroidHost.TopActivity
            .FindViewById<RecyclerView>(Resource.Id.downloadsRecyclerView).GetChildAt(position);

        private static string Text(int id) => Row(1).FindViewById<TextView>(id).Text;
        private static Button Button(int id) => Row(1).FindViewById<Button>(id);

        private static void PutOnDisk(Downloader d, int file) =>
            File.WriteAllBytes(d.Manager.Files[file].FullPath, new byte[d.Manager.Files[file].Length]);

        [Fact]
        public async Task Download_ShowsTheRow_PlaysTheFinishedFile_KeepsThePosition_StopsStartsAndDeletes()
        {
            using var app = new TestApp();
            var d = await Start(app, true);

            Assert.IsType<DownloaderActivity>(AndroidHost.TopActivity);
            Assert.Equal(new[] { Downloader.AdPlaceholderId, d.MessageId }, Statics.TorrentDownloaders.Select(x => x.MessageId));
            Assert.Equal(Path.Combine(app.Storage, d.Torrent.InfoHash.ToHex()), d.Settings.CashDirectory);
            Assert.True(Statics.DownloaderDaemonServiceIsRunning);
            TestApp.WaitFor(() => Text(Resource.Id.status) == "Downloading");
            Assert.Equal("Sample Movie 2024", Text(Resource.Id.torrentName));
            Assert.Equal(" DOWNLOAD ", Text(Resource.Id.downloadOrPlayText));
            Assert.Equal("0%", Text(Resource.Id.percent));
            Assert.Equal("Down: 0 B/s", Text(Resource.Id.dwnSpeed));
            Assert.False(Button(Resource.Id.buttonPlay).Enabled);

            AndroidHost.Tap("buttonStop");
            TestApp.WaitFor(() => Text(Resource.Id.status) == "Stopped" && Button(Resource.Id.buttonStop).Text == "Start");
            AndroidHost.Tap("buttonStop");
            TestApp.WaitFor(() => Text(Resource.Id.status) == "Downloading");

            PutOnDisk(d, 0);
            PutOnDisk(d, 1);
            TestApp.WaitFor(() => Text(Resource.Id.status) == "Seeding" && Text(Resource.Id.percent) == "100%");
            Assert.True(Button(Resource.Id.buttonPlay).Enabled);
            Assert.True(AndroidHost.Tap("buttonPlay"));
            var intent = AndroidHost.ExternalIntents.Last();
            Assert.Equal("org.videolan.vlc", intent.Package);
            Assert.Equal("file://" + d.Manager.Files[0].FullPath, intent.Data.ToString());
            AndroidHost.DeliverResult(Result.Ok, new Intent().PutExtra("extra_position", 5000L).PutExtra("extra_duration", 60000L));
            Assert.Equal("5000#60000", TorrentDownloaderSettings.LoadSettings(d.Settings.Id).VideoPosition);

            AndroidHost.Tap("buttonDelete");
            TestApp.WaitFor(() => Statics.TorrentDownloaders.Count == 0 && !Directory.Exists(d.Settings.CashDirectory));
            Assert.False(Statics.DownloaderDaemonServiceIsRunning);
        }

        [Fact]
        public async Task Stream_BuffersTheLargestFile_UntilItIsOnDisk_ThenPlaysItsHttpUri()
        {
            using var app = new TestApp();
            var d = await Start(app, false);

            Assert.Equal(0, d.Settings.IndexOfFileToPlay);
            Assert.Equal(Priority.DoNotDownload, d.Manager.Files[1].Priority);
            Assert.True(Statics.StreamerDaemonServiceIsRunning);
            TestApp.WaitFor(() => Button(Resource.Id.buttonPlay).Text == "Buffering");
            Assert.False(Button(Resource.Id.buttonPlay).Enabled);
            Assert.Equal("Sample Movie 2024 mkv", Text(Resource.Id.torrentName));

            // Only the played file is wanted, so the stream is done without the subtitles.
            PutOnDisk(d, 0);
            TestApp.WaitFor(() => d.UriStream != null && Button(Resource.Id.buttonPlay).Text == "Play"
                                                      && Button(Resource.Id.buttonPlay).Enabled);
            Assert.Equal(TorrentState.Seeding, d.Manager.State);
            Assert.True(d.Manager.Progress < 100);
            Assert.Equal(d.UriStream.Uri.ToString(), Text(Resource.Id.text_share));
            AndroidHost.Tap("buttonPlay");
            Assert.Equal(d.UriStream.Uri.ToString(), AndroidHost.ExternalIntents.Last().Data.ToString());
            Assert.Equal(40000, (await new HttpClient().GetByteArrayAsync(d.UriStream.Uri)).Length);
            await d.DeleteAsync();
        }

        [Fact]
        public async Task Restart_BringsTheSavedDownloadBack_Stopped()
        {
            using var app = new TestApp();
            var d = await Start(app, true);
            Statics.TorrentDownloaders.Clear();

            AndroidHost.Start(app.Storage);
            AndroidHost.Launch();

            var restored = Assert.Single(Statics.TorrentDownloaders, x => x.MessageId != Downloader.AdPlaceholderId);
            Assert.Equal(Downloader.AdPlaceholderId, Statics.TorrentDownloaders[0].MessageId);
            Assert.Equal(d.Settings.Id, restored.Settings.Id);
            Assert.True(restored.Settings.IsDownloadOrPlay);
            Assert.Equal(TorrentState.Stopped, restored.Manager.State);
            AndroidHost.Launch(typeof(DownloaderActivity));
            Assert.Equal("Start", Button(Resource.Id.buttonStop).Text);
        }

        [Fact]
        public async Task BrokenTorrent_IsLogged_AndAddsNoRow()
        {
            using var app = new TestApp();
            File.WriteAllText(Path.Combine(app.Data, "torrents", "broken.torrent"), "d4:infod4:name");

            Assert.Null(await Start(app, true, "broken.torrent"));
            Assert.Null(await Start(app, true, "missing.torrent"));

            Assert.Empty(Statics.TorrentDownloaders);
            Assert.Equal(2, AndroidHost.LogLines.Count(l => l.Contains("ERROR on TorrentDownloader - StartNew")));
        }

        [Fact]
        public async Task StoppedDownload_WithTheWantedFilesDone_EnablesPlay_NotStart()
        {
            using var app = new TestApp();
            var d = await Start(app, true);
            await d.Manager.SetFilePriorityAsync(d.Manager.Files[1], Priority.DoNotDownload);
            PutOnDisk(d, 0);
            AndroidHost.Tap("buttonStop");

            TestApp.WaitFor(() => Text(Resource.Id.status) == "Stopped");
            Assert.Equal(100, d.Manager.PartialProgress);
            Assert.True(Button(Resource.Id.buttonPlay).Enabled);
            Assert.True(Button(Resource.Id.buttonStop).Enabled); // the rest may still be fetched

            PutOnDisk(d, 1);
            AndroidHost.TopActivity.RunOnUiThread(((DownloaderActivity)AndroidHost.TopActivity).Refresh);
            Assert.False(Button(Resource.Id.buttonStop).Enabled);
            Assert.True(AndroidHost.Tap("buttonShareTv"));
            TestApp.WaitFor(() => Button(Resource.Id.buttonStop).Text == "Stop Tv");
            AndroidHost.Tap("buttonStop");
            TestApp.WaitFor(() => d.UriStream == null && Button(Resource.Id.buttonStop).Text == "Start");
        }

        [Fact]
        public void TorList_Add_RaisesOnAdd_AndRemovingTheLastDownloadDropsThePlaceholder()
        {
            using var app = new TestApp();
            var torrent = Torrent.Load(Path.Combine(app.Data, "torrents", "sample.torrent"));
            Downloader New(string id)
            {
                var folder = Directory.CreateDirectory(Path.Combine(app.Storage, id)).FullName;
                return new Downloader(new TorrentDownloaderSettings(true, folder, id), torrent);
            }

            var list = Statics.TorrentDownloaders;
            var added = 0;
            list.OnAdd += () => added++;
            var (a, b) = (New("a"), New("b"));
            list.Add(a);
            list.Insert(0, (Downloader)typeof(Downloader).GetConstructor(
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, new[] { typeof(int) })!
                .Invoke(new object[] { Downloader.AdPlaceholderId }));
            list.Add(b);
            Assert.Equal(2, added);

            list.Remove(a);
            Assert.Equal(new[] { Downloader.AdPlaceholderId, b.MessageId }, list.Select(x => x.MessageId));
            list.Remove(b);
            Assert.Empty(list);
        }
    }
}
