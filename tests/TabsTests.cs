/*
 * Exercises the category tabs of the main screen through the host. It checks the first load, tab
 * switching, pull-to-refresh, reloads on unlock, failed loads and duplicate ids. Helpers read the
 * rendered rows of a tab's RecyclerView, and AddRelease changes the copied category JSON, which
 * the local server then serves on the next fetch. Every wait goes through TestApp.WaitFor, so
 * reads happen under the host's UI lock.
 */
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using RutorWidget;
using Xunit;

namespace Tests
{
    public class TabsTests
    {
        /// <summary>
        /// The bang asserts that Tabs was set, which TestApp's constructor does.
        /// </summary>
        private static RecyclerView List(int tab) => Statics.Tabs![tab].MRecyclerView;

        /// <summary>
        /// Yields null while a row is not yet laid out, so waits simply retry.
        /// </summary>
        private static string Row(int tab, int row) =>
            List(tab).GetChildAt(row)?.FindViewById<TextView>(Resource.Id.textView)?.Text;

        /// <summary>
        /// Counts as a thumbnail only when the image holds a bitmap other than Statics.Bitmap.
        /// </summary>
        private static bool HasThumbnail(int tab, int row) =>
            List(tab).GetChildAt(row)?.FindViewById<ImageView>(Resource.Id.imageView)?.Drawable is BitmapDrawable { Bitmap: var b }
            && b != Statics.Bitmap;

        /// <summary>
        /// Strips the closing brace and appends a new entry, so {"a": [...]} becomes {"a": [...],
        /// "900109": ["Новый релиз", "", "1 GB", ...]}; the doubled brace in the interpolated
        /// string emits one '}'.
        /// </summary>
        private static void AddRelease(TestApp app, string category, string id, string name)
        {
            var file = Path.Combine(app.Data, "categories", category + ".json");
            File.WriteAllText(file, File.ReadAllText(file).TrimEnd().TrimEnd('}') +
                                    $", \"{id}\": [\"{name}\", \"\", \"1 GB\", \"\", \"\", \"\", \"\"]}}");
        }

        [Fact]
        public void Launch_ListsTheFirstCategory_WithThumbnails_AndASelectedTabLoads()
        {
            using var app = new TestApp();
            AndroidHost.Launch();

            // Four rows means three releases plus one ad row.
            TestApp.WaitFor(() => List(0).ChildCount == 4 && HasThumbnail(0, 0) && HasThumbnail(0, 3));
            // The ad row sits third, after the second release.
            Assert.Equal(new[] { "900101", "900102", "Ad", "900103" }, Statics.Tabs![0].Collection.Keys);
            // A row shows the name, a newline and then the size; carriage returns are removed so
            // line endings do not matter.
            Assert.Equal("Тихая гавань / Quiet Harbor (2023) WEB-DL 1080p\n1.46 GB", Row(0, 0).Replace("\r", ""));
            Assert.Contains(AndroidHost.Notifications.Values, n => n.Title == "Rutor Widget is running");

            // Tabs are tapped by their display name from Settings.Categories.
            AndroidHost.Tap(Settings.Categories["seriali"]);
            TestApp.WaitFor(() => List(1).ChildCount > 0);
            Assert.Equal(1, Act.CurrentTabPosition);
            Assert.Contains("900201", Statics.Tabs[1].Collection.Keys);
        }

        [Fact]
        public void PullToRefresh_ShowsAChangedListWithItsThumbnails_AndStopsTheSpinner()
        {
            using var app = new TestApp();
            AndroidHost.Launch();
            TestApp.WaitFor(() => List(0).ChildCount == 4);
            AddRelease(app, "kino", "900109", "Новый релиз");

            AndroidHost.Refresh("swipeRefresh");

            TestApp.WaitFor(() => List(0).ChildCount == 5);
            Assert.StartsWith("Новый релиз", Row(0, 4));
            Assert.True(HasThumbnail(0, 0));
            // The dump shows no "refreshing" state once the spinner has stopped.
            Assert.DoesNotContain("refreshing", AndroidHost.Dump());
        }

        [Fact]
        public void Unlock_ReloadsAChangedList_AndAnUnchangedOneIsKept()
        {
            using var app = new TestApp();
            AndroidHost.Launch();
            TestApp.WaitFor(() => List(0).ChildCount == 4 && HasThumbnail(0, 0));
            // With its thumbnail deleted on the server, only a reload of row 0 could lose the
            // image.
            File.Delete(Path.Combine(app.Data, "content", "900101", "thumb.jpg"));

            AndroidHost.Broadcast(Intent.ActionUserPresent);
            // Leaves time for a reload to happen if one were going to, so the next check sees the
            // outcome.
            System.Threading.Thread.Sleep(1000);
            TestApp.WaitFor(() => List(0).ChildCount == 4);
            // The list is unchanged, so the rows are kept and the thumbnail stays.
            Assert.True(HasThumbnail(0, 0));

            AddRelease(app, "kino", "900109", "Новый релиз");
            AndroidHost.Broadcast(Intent.ActionUserPresent);
            TestApp.WaitFor(() => List(0).ChildCount == 5);
            // After the changed list reloads, row 0 refetches and finds no thumbnail, while row 3
            // (900103) still has one.
            TestApp.WaitFor(() => !HasThumbnail(0, 0) && HasThumbnail(0, 3));
        }

        [Fact]
        public void AReloadThatFails_IsTriedAgainOnTheNextUnlock()
        {
            using var app = new TestApp();
            AndroidHost.Launch();
            TestApp.WaitFor(() => List(0).ChildCount == 4);
            // A release whose value is a string rather than an array makes the tab's data load
            // fail.
            File.WriteAllText(Path.Combine(app.Data, "categories", "kino.json"), "{\"900109\": \"Новый релиз\"}");
            int Errors() => AndroidHost.LogLines.Count(l => l.Contains("ERROR on GetData in Tabs"));

            AndroidHost.Broadcast(Intent.ActionUserPresent);
            TestApp.WaitFor(() => Errors() == 1);
            AndroidHost.Broadcast(Intent.ActionUserPresent);
            // A second error proves the failed reload was tried again.
            TestApp.WaitFor(() => Errors() == 2);
        }

        [Fact]
        public void DuplicateIds_AreDropped_AndTheAdRowFollowsTheSecondRelease()
        {
            using var app = new TestApp();
            // The key "1" appears twice; the first entry ("a") is kept and the second is dropped.
            File.WriteAllText(Path.Combine(app.Data, "categories", "kino.json"),
                "{\"1\": [\"a\", \"\", \"1 GB\"], \"1\": [\"b\", \"\", \"2 GB\"], \"2\": [\"c\", \"\", \"3 GB\"]}");
            AndroidHost.Launch();

            TestApp.WaitFor(() => List(0).ChildCount == 3);
            Assert.Equal(new[] { "1", "2", "Ad" }, Statics.Tabs![0].Collection.Keys);
            Assert.Equal("a", Statics.Tabs[0].Collection["1"].Name);
        }

        [Fact]
        public void AnUnreachableServer_IsLogged_AndNothingCrashes()
        {
            // Port 1 on loopback has no listener, so every fetch fails.
            using var app = new TestApp("127.0.0.1:1");
            AndroidHost.Launch();

            TestApp.WaitFor(() => AndroidHost.LogLines.Any(l => l.Contains("ERROR on GetData in Tabs")));
            // The activity stays on top despite the failure.
            Assert.IsAssignableFrom<Act>(AndroidHost.TopActivity);
        }
    }
}
