/*
 * Drives TorrentDownloader against the local web server's torrents and the phone host. Each test
 * starts a download (isDownloadOrPlay true) or a stream (false) through Start, then reads the
 * first row of DownloaderActivity's list and taps buttons by id or by visible text. With no peers,
 * files complete only through PutOnDisk, and since states change after the call returns, the tests
 * poll with TestApp.WaitFor rather than assert at once.
 */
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
        /// <summary>
        /// Opens DownloaderActivity first and passes it to StartNewAsync; the torrent is fetched
        /// from the settings' TorrentUri plus the file name, and the result is null when that
        /// fails.
        /// </summary>
        private static Task<Downloader> Start(TestApp app, bool isDownloadOrPlay, string name = "sample.torrent") =>
            Downloader.StartNewAsync(AndroidHost.Launch(typeof(DownloaderActivity)), app.Settings.TorrentUri + name, isDownloadOrPlay);

        /// <summary>
        /// Row position counts every child of the downloads list, the ad row included.
        /// </summary>
        private static View Row(int position) => AndroidHost.TopActivity
            .FindViewById<RecyclerView>(Resource.Id.downloadsRecyclerView).GetChildAt(position);

        private static string Text(int id) => Row(0).FindViewById<TextView>(id).Text;
        private static Button Button(int id) => Row(0).FindViewById<Button>(id);

        /// <summary>
        /// Writes a zero-filled file of the torrent file's exact length at the path the manager
        /// uses, standing in for a finished transfer.
        /// </summary>
        private static void PutOnDisk(Downloader d, int file) =>
            File.WriteAllBytes(d.Manager.Files[file].FullPath, new byte[d.Manager.Files[file].Length]);

        [Fact]
        public async Task Download_ShowsTheRow_PlaysTheFinishedFile_KeepsThePosition_StopsStartsAndDeletes()
        {
            using var app = new TestApp();
            var d = await Start(app, true);

            Assert.IsType<DownloaderActivity>(AndroidHost.TopActivity);
            Assert.Equal(new[] { d }, Statics.TorrentDownloaders);
            // Each download's cache directory is its info hash in hex under the app storage.
            Assert.Equal(Path.Combine(app.Storage, d.Torrent.InfoHash.ToHex()), d.Settings.CashDirectory);
            Assert.True(Statics.DownloaderDaemonServiceIsRunning);
            TestApp.WaitFor(() => Text(Resource.Id.status) == "Downloading");
            Assert.Equal("Sample Movie 2024", Text(Resource.Id.torrentName));
            Assert.Equal(" DOWNLOAD ", Text(Resource.Id.downloadOrPlayText));
            Assert.Equal("0%", Text(Resource.Id.percent));
            // No peers exist, so the speed stays at zero.
            Assert.Equal("Down: 0 B/s", Text(Resource.Id.dwnSpeed));
            Assert.False(Button(Resource.Id.buttonPlay).Enabled);

            // buttonStop toggles: a first tap stops and relabels it Start, a second resumes
            // downloading.
            AndroidHost.Tap("buttonStop");
            TestApp.WaitFor(() => Text(Resource.Id.status) == "Stopped" && Button(Resource.Id.buttonStop).Text == "Start");
            AndroidHost.Tap("buttonStop");
            TestApp.WaitFor(() => Text(Resource.Id.status) == "Downloading");

            PutOnDisk(d, 0);
            PutOnDisk(d, 1);
            // Both files on disk: 40000 + 1200 bytes of 41200 wanted, so the status turns to
            // Seeding at 100% and Play is enabled.
            TestApp.WaitFor(() => Text(Resource.Id.status) == "Seeding" && Text(Resource.Id.percent) == "100%");
            Assert.True(Button(Resource.Id.buttonPlay).Enabled);
            Assert.True(AndroidHost.Tap("buttonPlay"));
            var intent = AndroidHost.ExternalIntents.Last();
            Assert.Equal("org.videolan.vlc", intent.Package);
            Assert.Equal("file://" + d.Manager.Files[0].FullPath, intent.Data.ToString());
            // The player's result extras are saved as position#duration: 5000 and 60000 give
            // "5000#60000".
            AndroidHost.DeliverResult(Result.Ok, new Intent().PutExtra("extra_position", 5000L).PutExtra("extra_duration", 60000L));
            Assert.Equal("5000#60000", TorrentDownloaderSettings.LoadSettings(d.Settings.Id).VideoPosition);

            AndroidHost.Tap("buttonDelete");
            // Deleting removes the entry and its cache directory; with the list empty, the
            // downloader service stops.
            TestApp.WaitFor(() => Statics.TorrentDownloaders.Count == 0 && !Directory.Exists(d.Settings.CashDirectory));
            Assert.False(Statics.DownloaderDaemonServiceIsRunning);
        }

        [Fact]
        public async Task Stream_BuffersTheLargestFile_UntilItIsOnDisk_ThenPlaysItsHttpUri()
        {
            using var app = new TestApp();
            var d = await Start(app, false);

            // A stream plays the largest file, index 0 (40000 bytes against 1200), and marks the
            // other file as not to download.
            Assert.Equal(0, d.Settings.IndexOfFileToPlay);
            Assert.Equal(Priority.DoNotDownload, d.Manager.Files[1].Priority);
            Assert.True(Statics.StreamerDaemonServiceIsRunning);
            TestApp.WaitFor(() => Button(Resource.Id.buttonPlay).Text == "Buffering");
            Assert.False(Button(Resource.Id.buttonPlay).Enabled);
            Assert.Equal(ViewStates.Gone, Button(Resource.Id.buttonShareTv).Visibility);
            // The row shows the played file's name with its dots turned into spaces.
            Assert.Equal("Sample Movie 2024 mkv", Text(Resource.Id.torrentName));

            // Only the played file is wanted, so the stream is done without the subtitles.
            PutOnDisk(d, 0);
            TestApp.WaitFor(() => d.UriStream != null && Button(Resource.Id.buttonPlay).Text == "Play"
                                                      && Button(Resource.Id.buttonPlay).Enabled);
            // Seeding while Progress is under 100 shows that the unwanted subtitle file is left
            // out of completion.
            Assert.Equal(TorrentState.Seeding, d.Manager.State);
            Assert.True(d.Manager.Progress < 100);
            Assert.Equal(d.UriStream.Uri.ToString(), Text(Resource.Id.text_share));
            AndroidHost.Tap("buttonPlay");
            Assert.Equal(d.UriStream.Uri.ToString(), AndroidHost.ExternalIntents.Last().Data.ToString());
            // The stream URI serves the whole 40000-byte file over HTTP.
            Assert.Equal(40000, (await new HttpClient().GetByteArrayAsync(d.UriStream.Uri)).Length);
            await d.DeleteAsync();
        }

        [Fact]
        public async Task StoppedStream_ChangeFile_StreamsAndPlaysThePickedFile()
        {
            using var app = new TestApp();
            // Lake.House.S01: S01E01.mkv (3500 bytes), S01E02.mkv (3400), S01E01.srt (120).
            var d = await Start(app, false, "900201.torrent");
            PutOnDisk(d, 0);
            TestApp.WaitFor(() => Button(Resource.Id.buttonPlay).Text == "Play" && Button(Resource.Id.buttonPlay).Enabled);
            var oldUri = d.UriStream.Uri;
            AndroidHost.Tap("buttonStop");
            // Once the stream is stopped, buttonStop no longer restarts it but offers a change of
            // file, opening a dialog that lists the torrent's files.
            TestApp.WaitFor(() => Button(Resource.Id.buttonStop).Text == "Сменить файл");

            // The file that already plays changes nothing.
            AndroidHost.Tap("buttonStop");
            AndroidHost.Tap("Lake.House.S01E01.mkv");
            Assert.Null(AndroidHost.TopDialog);
            Assert.Equal(oldUri, d.UriStream.Uri);

            AndroidHost.Tap("buttonStop");
            // Choosing the other episode closes the dialog, saves index 1 as the played and only
            // wanted file, sets only that file to Normal, and the old stream URI stops answering.
            AndroidHost.Tap("Lake.House.S01E02.mkv");
            Assert.Null(AndroidHost.TopDialog);
            TestApp.WaitFor(() => Button(Resource.Id.buttonPlay).Text == "Buffering");
            Assert.Equal("Lake House S01E02 mkv", Text(Resource.Id.torrentName));
            var saved = TorrentDownloaderSettings.LoadSettings(d.Settings.Id);
            Assert.Equal(1, saved.IndexOfFileToPlay);
            Assert.Equal(new[] { 1 }, saved.IndexesOfFilesToDownload);
            Assert.Equal(new[] { Priority.DoNotDownload, Priority.Normal, Priority.DoNotDownload }, d.Manager.Files.Select(f => f.Priority));
            await Assert.ThrowsAnyAsync<HttpRequestException>(() => new HttpClient().GetAsync(oldUri));

            PutOnDisk(d, 1);
            TestApp.WaitFor(() => Button(Resource.Id.buttonPlay).Text == "Play" && Button(Resource.Id.buttonPlay).Enabled);
            AndroidHost.Tap("buttonPlay");
            Assert.Equal(d.UriStream.Uri.ToString(), AndroidHost.ExternalIntents.Last().Data.ToString());
            // The new stream serves the second episode's 3400 bytes.
            Assert.Equal(3400, (await new HttpClient().GetByteArrayAsync(d.UriStream.Uri)).Length);
            await d.DeleteAsync();
        }

        [Fact]
        public async Task Restart_BringsTheSavedDownloadBack_AndItsNotificationOpensTheList()
        {
            using var app = new TestApp();
            var d = await Start(app, true);
            // The process ends: no list, no services; the storage stays.
            Statics.TorrentDownloaders.Clear();
            Statics.DownloaderDaemonServiceIsRunning = false;
            AndroidHost.Start(app.Storage);

            // Launching again restores the saved download with its settings.
            AndroidHost.Launch();

            var restored = Assert.Single(Statics.TorrentDownloaders);
            Assert.Equal(d.Settings.Id, restored.Settings.Id);
            Assert.True(restored.Settings.IsDownloadOrPlay);
            // The download's notification opens the downloads list with the restored row.
            AndroidHost.OpenNotification(102);
            Assert.IsType<DownloaderActivity>(AndroidHost.TopActivity);
            TestApp.WaitFor(() => Text(Resource.Id.status) == "Downloading");
            Assert.Equal("Sample Movie 2024", Text(Resource.Id.torrentName));
        }

        [Fact]
        public async Task BrokenTorrent_IsLogged_AndAddsNoRow()
        {
            using var app = new TestApp();
            // Truncated bencode: reading the inner dictionary's "name" value runs past the end of
            // the data, and Torrent.Load turns that into a TorrentException.
            File.WriteAllText(Path.Combine(app.Data, "torrents", "broken.torrent"), "d4:infod4:name");

            // Both the broken file and the missing one (a 404 from the server) give null, log one
            // error each and add no row.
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
            TestApp.WaitFor(() => Text(Resource.Id.status) == "Downloading");
            // With the subtitles unwanted and the video on disk, every wanted file is done, so
            // PartialProgress is 100 after stopping.
            await d.Manager.SetFilePriorityAsync(d.Manager.Files[1], Priority.DoNotDownload);
            PutOnDisk(d, 0);
            AndroidHost.Tap("buttonStop");

            TestApp.WaitFor(() => Text(Resource.Id.status) == "Stopped");
            Assert.Equal(100, d.Manager.PartialProgress);
            Assert.True(Button(Resource.Id.buttonPlay).Enabled);
            Assert.True(Button(Resource.Id.buttonStop).Enabled); // the rest may still be fetched

            PutOnDisk(d, 1);
            // Once every file is on disk, the stop button is disabled as there is nothing left to
            // fetch.
            TestApp.WaitFor(() => !Button(Resource.Id.buttonStop).Enabled);
            // Sharing to a TV starts a stream; the stop button then stops that stream and returns
            // to Start.
            Assert.True(AndroidHost.Tap("buttonShareTv"));
            TestApp.WaitFor(() => Button(Resource.Id.buttonStop).Text == "Stop Tv");
            AndroidHost.Tap("buttonStop");
            TestApp.WaitFor(() => d.UriStream == null && Button(Resource.Id.buttonStop).Text == "Start");
        }

        [Fact]
        public async Task TorList_KeepsThePlaceholderInTheAdSlot_AsDownloadsComeAndGo()
        {
            using var app = new TestApp();
            var added = 0;
            // OnAdd fires for every insert, the ad placeholder included, hence four below for
            // three downloads.
            Statics.TorrentDownloaders.OnAdd += () => added++;
            var a = await Start(app, true);
            var b = await Start(app, false, "900101.torrent");
            var c = await Start(app, true, "900102.torrent");
            int[] Ids() => Statics.TorrentDownloaders.Select(x => x.MessageId).ToArray();

            // AdPlace {2, 2}: DownloaderListAdapter shows the ad row at index 1.
            Assert.Equal(new[] { a.MessageId, Downloader.AdPlaceholderId, b.MessageId, c.MessageId }, Ids());
            Assert.Equal(4, added);
            // Row 2 is the first download after the ad slot, so the list has been drawn past the
            // placeholder.
            TestApp.WaitFor(() => Row(2).FindViewById<TextView>(Resource.Id.status).Text == "Downloading");

            // TorList.Remove drops the placeholder with the first entry; the slot is kept all the same.
            await a.DeleteAsync();
            Assert.Equal(new[] { b.MessageId, Downloader.AdPlaceholderId, c.MessageId }, Ids());
            // The placeholder stays as the last entry when only one download is left.
            await c.DeleteAsync();
            Assert.Equal(new[] { b.MessageId, Downloader.AdPlaceholderId }, Ids());
            await b.DeleteAsync();
            // Deleting the last download leaves the list empty, placeholder and all.
            Assert.Empty(Statics.TorrentDownloaders);
        }
    }
}
