/*
 * Drives a release's actions on the main screen's first tab through the simulated Android host and
 * checks their visible results against the copied sample data served on loopback. Each test builds
 * a fresh TestApp, and Dispose finishes every activity before tearing it down. Most tests call
 * OpenActions first, which launches the app, waits for the list and taps the release's name to
 * raise the actions dialog, and then tap a caption from that dialog. The results are read back
 * from the host's activities, intents, toasts, clipboard, log lines and the server's record of
 * router additions. The theories also start the picture viewer directly and call the router
 * request with bad addresses.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Webkit;
using RutorWidget;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A release's actions, tapped on the main screen's first tab (kino) as a user would, against
    /// the stubs/Web sample data on loopback; picture hosts are reached through it as a proxy.
    /// </summary>
    public class ReleaseActionsTests : IDisposable
    {
        /// <summary>
        /// Used both as the row text to tap and as the text expected inside the shared message.
        /// </summary>
        private const string Release = "Тихая гавань";
        private readonly TestApp _app = new();
        private string DataDir => _app.Data;

        public ReleaseActionsTests()
        {
            // Loopback stays direct; only the picture hosts' names go through the stand-in.
            HttpClient.DefaultProxy = new WebProxy($"http://127.0.0.1:{_app.Server.Port}", true);
            // Cleared under the lock so that assertions only see router additions made by the
            // current test.
            lock (_app.Server.RouterAdds) _app.Server.RouterAdds.Clear();
        }

        public void Dispose()
        {
            // Finished newest first so each activity closes while the one beneath it still exists.
            foreach (var activity in AndroidHost.Activities.Reverse()) activity.Finish();
            _app.Dispose();
        }

        private static void WaitFor(Func<bool> done) => TestApp.WaitFor(done);

        /// <summary>Starts the app, waits for the kino list and taps the release's name.</summary>
        private static void OpenActions()
        {
            AndroidHost.Launch();
            WaitFor(() => AndroidHost.Find(Release) != null);
            AndroidHost.Tap(Release);
            Assert.NotNull(AndroidHost.TopDialog);
        }

        private static string TorrentUri => Statics.SettingsValues.TorrentUri + "900101.torrent";

        [Fact]
        public void PictureTapOpensTheViewerOnTheReleasesPicture()
        {
            AndroidHost.Launch();
            WaitFor(() => AndroidHost.Find("imageView") != null);
            AndroidHost.Tap("imageView");

            Assert.IsType<ShowImageOnWebView>(AndroidHost.TopActivity);
            // The intent carries the host's page link, not the picture address, so the viewer must
            // resolve the picture itself.
            Assert.Equal("http://imageban.ru/show/900101.html", AndroidHost.TopActivity.Intent.GetStringExtra("ImageUri"));
            // A non-null Url marks the point at which the viewer has finished fetching and showing
            // the picture.
            WaitFor(() => AndroidHost.TopActivity.FindViewById<WebView>(Resource.Id.web_view_for_image).Url != null);
            // The viewer writes the downloaded picture to temp.jpg, which must match the served
            // file byte for byte.
            Assert.Equal(File.ReadAllBytes(Path.Combine(DataDir, "hosts/i1.imageban.ru/out/900101.jpg")),
                File.ReadAllBytes(Path.Combine(Statics.SdPath, "temp.jpg")));
        }

        [Fact]
        public void NameTapShowsOneButtonPerVisibleCaption()
        {
            // Hiding this caption and saving it before launch checks that the dialog builds
            // buttons only from visible captions.
            Statics.SettingsValues.VisibilityButtons["Скачать"] = false;
            Statics.SettingsValues.SaveSettings();
            OpenActions();

            // Keeps dump lines of the form Button "caption"; [8..^1] drops the 8-character prefix
            // and the closing quote, so Button "Скопировать magnet" becomes Скопировать magnet.
            var buttons = AndroidHost.Dump().Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("Button \""));
            Assert.Equal(new[] { "Поделиться / Share", "Связанные раздачи", "Послать на роутер", "Воспроизвести / Play",
                "Скачать torrent файл", "Скопировать magnet" }, buttons.Select(l => l[8..^1]));
        }

        [Fact]
        public void ShareSendsNameAndLink()
        {
            OpenActions();
            AndroidHost.Tap("Поделиться / Share");

            // The dialog closes before the share intent goes out.
            Assert.Null(AndroidHost.TopDialog);
            var send = AndroidHost.ExternalIntents.Last();
            Assert.Equal(Intent.ActionSend, send.Action);
            Assert.Contains(Release, send.GetStringExtra(Intent.ExtraText));
            Assert.Contains("http://rutor.example/torrent/900101", send.GetStringExtra(Intent.ExtraText));
        }

        [Fact]
        public void RelatedOpensTheRelatedListAndBackArrowClosesIt()
        {
            OpenActions();
            AndroidHost.Tap("Связанные раздачи");
            WaitFor(() => AndroidHost.TopActivity is RelatedActivity);

            var intent = AndroidHost.TopActivity.Intent;
            // Compared as a tuple so that category and parent id are checked together.
            Assert.Equal(("kino", "900101"), (intent.GetStringExtra("category"), intent.GetStringExtra("parentId")));
            Assert.Equal("https://www.kinopoisk.ru/film/900101/", intent.GetStringExtra("kinopoisk"));
            WaitFor(() => AndroidHost.Find("WEB-DL 2160p") != null);
            // Tapping the toolbar's navigation arrow must return to the main activity.
            AndroidHost.Tap("navigation");
            Assert.IsType<Act>(AndroidHost.TopActivity);
        }

        [Fact]
        public void RelatedOfAReleaseWithoutOneIsLoggedAndStays()
        {
            AndroidHost.Launch();
            // This release has no related list in the sample data.
            WaitFor(() => AndroidHost.Find("Северный ветер") != null);
            AndroidHost.Tap("Северный ветер");
            AndroidHost.Tap("Связанные раздачи");

            WaitFor(() => AndroidHost.Toasts.Contains("Ошибка: Связанные раздачи"));
            Assert.IsType<Act>(AndroidHost.TopActivity);
            // The failure must be logged at error level as well as shown in a toast.
            Assert.Contains(AndroidHost.LogLines, l => l.StartsWith("E/") && l.Contains("Связанные раздачи"));
        }

        [Fact]
        public void SendToRouterAsksTheTorrentClientToAddTheTorrent()
        {
            OpenActions();
            AndroidHost.Tap("Послать на роутер");

            // Reads the count under the same lock the constructor uses for clearing.
            WaitFor(() => { lock (_app.Server.RouterAdds) return _app.Server.RouterAdds.Count > 0; });
            // Exactly one addition, naming this release's torrent link.
            Assert.Equal(new[] { TorrentUri }, _app.Server.RouterAdds);
        }

        [Fact]
        public void TorrentFileLandsInTheDownloadFolder()
        {
            OpenActions();
            AndroidHost.Tap("Скачать torrent файл");

            var saved = Path.Combine(Statics.SettingsValues.DownloadPath, "900101.torrent");
            // The success toast signals that the file is written, so it is safe to read after this
            // point.
            WaitFor(() => AndroidHost.Toasts.Any(t => t.StartsWith("Сохранено")));
            Assert.Equal(File.ReadAllBytes(Path.Combine(DataDir, "torrents/900101.torrent")), File.ReadAllBytes(saved));
        }

        [Fact]
        public void MagnetOfTheInfoHashIsCopied()
        {
            // The info dictionary is the last value of the file: from after "4:info" to the final 'e'.
            var bytes = File.ReadAllBytes(Path.Combine(DataDir, "torrents/900101.torrent"));
            // The offset points just past the 6 characters of "4:info", so if the key starts at
            // index 100 the dictionary starts at 106.
            int info = Encoding.ASCII.GetString(bytes).IndexOf("4:info", StringComparison.Ordinal) + 6;
            // The span length, Length - 1 - info, leaves out the final 'e' that closes the outer
            // dictionary, so only the info dictionary is hashed.
            var hash = Convert.ToHexString(SHA1.HashData(bytes.AsSpan(info, bytes.Length - 1 - info)));
            OpenActions();
            AndroidHost.Tap("Скопировать magnet");

            WaitFor(() => AndroidHost.Clipboard != null);
            // Compared without regard to case because hexadecimal digits may be written in either
            // case.
            Assert.Equal($"magnet:?xt=urn:btih:{hash}&dn=Quiet.Harbor", AndroidHost.Clipboard, ignoreCase: true);
        }

        [Theory]
        [InlineData("Скачать", true)]
        [InlineData("Воспроизвести / Play", false)]
        public void DownloadAndPlayStartATorrentDownloader(string caption, bool isDownload)
        {
            OpenActions();
            AndroidHost.Tap(caption);

            WaitFor(() => AndroidHost.TopActivity is RutorWidget.TorrentDownloader.DownloaderActivity);
            // The ad placeholder entry is skipped, so Single demands exactly one real downloader
            // added by the tap.
            var added = Statics.TorrentDownloaders.Single(d => d.MessageId != RutorWidget.TorrentDownloader.TorrentDownloader.AdPlaceholderId);
            // The tapped caption decides the mode: true for download, false for play.
            Assert.Equal(isDownload, added.Settings.IsDownloadOrPlay);
        }

        [Theory]
        [InlineData("http://fastpic.org/view/900102.html", "i.fastpic.org/big/900102.jpg")]
        [InlineData("http://fastpic.org/view/900203.html", "i.fastpic.org/big/900203.png")]
        [InlineData("http://postimg.cc/900201", "i.postimg.cc/900201/pic.png")]
        [InlineData("http://lostpix.com/img/900202.html", "img.lostpix.com/900202.jpg")]
        [InlineData("http://pics.example.org/900301.png", "pics.example.org/900301.png")]
        public void PictureHostPagesAreParsedForThePicture(string link, string picture)
        {
            // Each host is reached through the proxy, and the picture's path under hosts/ names
            // the file the page points to.
            var viewer = ShowPicture(link);

            WaitFor(() => viewer.FindViewById<WebView>(Resource.Id.web_view_for_image).Url != null);
            Assert.Equal(File.ReadAllBytes(Path.Combine(DataDir, "hosts", picture)), File.ReadAllBytes(Path.Combine(Statics.SdPath, "temp.jpg")));
        }

        [Theory]
        [InlineData("http://pichost.example.net/p/1.html", "Неизвестный файлобменник")]
        [InlineData("http://imageban.ru/show/missing.html", "GetImageFromImageban")]
        public void UnknownHostOrPageWithoutPictureClosesTheViewer(string link, string logged)
        {
            var viewer = ShowPicture(link);

            // Failure shows as the viewer finishing itself rather than as an exception.
            WaitFor(() => viewer.IsFinishing);
            Assert.Contains(AndroidHost.LogLines, l => l.StartsWith("E/") && l.Contains(logged));
        }

        private static Activity ShowPicture(string link)
        {
            // Starts the viewer as an external caller would, carrying only the link extra, and
            // returns whatever activity is on top afterwards.
            Application.Context.StartActivity(new Intent(Application.Context, typeof(ShowImageOnWebView)).PutExtra("ImageUri", link));
            return AndroidHost.TopActivity;
        }

        [Theory]
        [InlineData("")]
        [InlineData(null)]
        [InlineData("router.local:9091")]
        public void PostRequestWithABadRouterAddressIsLoggedAndSendsNothing(string address)
        {
            // Covers an empty address, a null address and a host name that is not an IP address.
            Statics.SettingsValues.RouterAddress = address;
            // Built and disposed at once, since only the logging and the lack of a send are
            // checked.
            new PostRequest("{\"method\":\"torrent-add\",\"arguments\":{\"filename\":\"x\"}}").Dispose();

            Assert.Contains(AndroidHost.LogLines, l => l.Contains("ERROR on Request"));
            // Gives any stray request time to reach the server before the check that nothing
            // arrived.
            Thread.Sleep(200);
            Assert.Empty(_app.Server.RouterAdds);
        }
    }
}
