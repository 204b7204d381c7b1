/*
 * Builds an isolated app for each test. It copies the sample data to a temp folder served by a
 * local WebServer, starts the Android host on a second temp folder, resets the static state that
 * would otherwise carry over between tests, and saves settings pointing at the server. Parallel
 * runs are disabled for the whole assembly because that static state is shared. WaitFor polls
 * conditions under the UI lock, and Dispose stops the server and removes both folders.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using RutorWidget;
using Web;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A fresh device whose storage holds settings that point the app at a local server, which
    /// serves a copy of the sample data (tests may change it).
    /// </summary>
    public sealed class TestApp : IDisposable
    {
        public readonly string Storage = Directory.CreateTempSubdirectory("rutor-storage").FullName;
        public readonly string Data = Directory.CreateTempSubdirectory("rutor-data").FullName;
        public readonly WebServer Server;
        public readonly SettingsValues Settings;

        public TestApp(string serverIp = null)
        {
            // Climbs four levels from the build output directory to reach stubs/Web/data.
            var sample = Path.Combine(AppContext.BaseDirectory, "../../../../stubs/Web/data");
            foreach (var file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories))
            {
                var copy = Path.Combine(Data, Path.GetRelativePath(sample, file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy)!);
                File.Copy(file, copy);
            }

            // Port 0 lets the system choose a free port, and the credentials match Login and
            // Password below.
            Server = new WebServer(0, Data, "admin", "secret");
            Server.Start();
            AndroidHost.Start(Storage);
            // Statics outlive each test, so tabs, downloaders, ads and service flags are reset
            // here.
            Statics.Tabs = new();
            Statics.TorrentDownloaders.Clear();
            Statics.NativeAds!.Clear();
            Statics.YandexNativeAds!.Clear();
            Statics.AdToShowIndex = Statics.YandexAdToShowIndex = -1;
            Statics.DaemonServiceIsRunning = Statics.DownloaderDaemonServiceIsRunning = Statics.StreamerDaemonServiceIsRunning = false;
            Settings = new SettingsValues
            {
                ServerIp = serverIp ?? "127.0.0.1:" + Server.Port,
                RouterAddress = "127.0.0.1:" + Server.Port, Login = "admin", Password = "secret"
            };
            // Lazy; Contains re-reads the directory, which is harmless for a handful of keys.
            var categories = Directory.GetFiles(Path.Combine(Data, "categories")).Select(Path.GetFileNameWithoutExtension);
            // Enables exactly the categories that have a sample file and disables the rest; ToList
            // allows the dictionary to be changed while looping.
            foreach (var key in Settings.MainCategories.Keys.ToList())
                Settings.MainCategories[key] = categories.Contains(key);
            Settings.SetUrls();
            Settings.SaveSettings();
            // Set last, after the settings are complete and saved.
            Statics.SettingsValues = Settings;
        }

        public static void WaitFor(Func<bool> done, int milliseconds = 15000)
        {
            var clock = Stopwatch.StartNew();
            while (!Safe(done))
            {
                // On timeout the UI dump becomes the exception message so a failure shows the
                // screen state.
                if (clock.ElapsedMilliseconds > milliseconds) throw new TimeoutException(AndroidHost.Dump());
                Thread.Sleep(50);
            }
        }

        private static bool Safe(Func<bool> done)
        {
            // Reads happen under the UI lock, and any exception, such as a view not yet built,
            // counts as not done.
            try { lock (AndroidHost.Ui) return done(); }
            catch (Exception) { return false; }
        }

        public void Dispose()
        {
            Server.Dispose();
            // Pauses after stopping the server before deleting; folders still in use are left in
            // place, since IOException is ignored.
            Thread.Sleep(200);
            foreach (var dir in new[] { Storage, Data })
                try { Directory.Delete(dir, true); } catch (IOException) { }
        }
    }
}
