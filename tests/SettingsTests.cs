/*
 * Unit-level checks of settings logic. They cover parsing host:port strings into endpoints, a
 * recycled category checkbox row writing back into its dictionary, URI building from ServerIp and
 * its special search port, and a downloader's settings surviving a save and load keyed by id.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using Android.App;
using AndroidX.AppCompat.Widget;
using RutorWidget;
using Xunit;

namespace Tests
{
    public class SettingsTests
    {
        [Fact]
        public void EndPointParser_TakesPortsOfIpv4AndBracketedIpv6_AndRefusesBadPorts()
        {
            Assert.Equal(new IPEndPoint(IPAddress.Loopback, 9091), "127.0.0.1:9091".AsIpEndPoint());
            Assert.Equal(new IPEndPoint(IPAddress.IPv6Loopback, 80), "[::1]:80".AsIpEndPoint());
            // With no port given, the port comes back as 0.
            Assert.Equal(new IPEndPoint(IPAddress.Parse("fe80::1"), 0), "fe80::1".AsIpEndPoint());
            // 65536 is one past the largest TCP port, so parsing fails.
            Assert.False("127.0.0.1:65536".TryParseAsIpEndPoint(out _));
            Assert.False("127.0.0.1:port".TryParseAsIpEndPoint(out _));
            // An empty string makes the throwing variant raise FormatException where TryParse
            // would return false.
            Assert.Throws<System.FormatException>(() => "".AsIpEndPoint());
        }

        [Fact]
        public void CategoryCheckBoxes_ARecycledRowShowsAndTogglesItsNewCategory()
        {
            using var app = new TestApp();
            AndroidHost.Launch();
            var categories = new Dictionary<string, bool> { ["kino"] = true, ["seriali"] = false };
            // The adapter writes back into this dictionary, which the last assertion inspects.
            var adapter = new CheckBoxItemAdapter(AndroidHost.TopActivity, categories);

            // Row 0's view is passed back in as the reused view for position 1, as a list recycles
            // rows.
            var checkBox = (AppCompatCheckBox)adapter.GetView(1, adapter.GetView(0, null, null), null);
            // The text must be the category's display name and the state must be the new
            // category's, not row 0's.
            Assert.Equal((Settings.Categories["seriali"], false), (checkBox.Text, checkBox.Checked));
            checkBox.Checked = true;

            // Only "seriali" changes, so the listener must be bound to the new category and not to
            // row 0's.
            Assert.Equal(new Dictionary<string, bool> { ["kino"] = true, ["seriali"] = true }, categories);
        }

        [Fact]
        public void SetUrls_BuildsEveryUriFromServerIp_AndOnlyTheFirstServerSearchesOn46665()
        {
            using var app = new TestApp();
            // A port given in ServerIp is kept in every built URI.
            var settings = new SettingsValues { ServerIp = "127.0.0.1:8080" };
            settings.SetUrls();
            Assert.Equal("http://127.0.0.1:8080/categories/", settings.CategoriesUri);
            Assert.Equal("http://127.0.0.1:8080/content/", settings.ContentUri);
            Assert.Equal("http://127.0.0.1:8080/torrents/", settings.TorrentUri);
            settings.ServerIp = "127.0.0.1";
            settings.SetUrls();
            // With a bare IP the search URI takes port 8085.
            Assert.Equal("http://127.0.0.1:8085/", settings.NewSearchUri);
            settings.ServerIp = Statics.ServerIps[0];
            settings.SetUrls();
            // Only the first known server switches the search port to 46665.
            Assert.Equal("http://" + Statics.ServerIps[0] + ":46665/", settings.NewSearchUri);
        }

        [Fact]
        public void TorrentDownloaderSettings_ComeBackFromTheirDownloadFolder()
        {
            using var app = new TestApp();
            var folder = Directory.CreateDirectory(Path.Combine(Statics.SdPath, "release")).FullName;
            // The last argument serves as the id, which is the name used to look the settings up
            // again.
            var saved = new TorrentDownloaderSettings(false, 205, folder, "release") { IndexOfFileToPlay = 1, VideoPosition = "10#20" };
            saved.SaveSettings();

            var loaded = TorrentDownloaderSettings.LoadSettings("release");

            Assert.Equal((false, 205, 1, "10#20", "release"),
                (loaded.IsDownloadOrPlay, loaded.VlcRequestCode, loaded.IndexOfFileToPlay, loaded.VideoPosition, loaded.Id));
            // An id with nothing saved gives null rather than defaults.
            Assert.Null(TorrentDownloaderSettings.LoadSettings("missing"));
        }
    }
}
