/*
 * Builds the main screen from the saved settings, starts the background service and ads, and
 * reloads the saved downloads. It then turns every enabled category into a tab backed by a pager.
 * The enabled entries of MainCategories become Categories, then Statics.Tabs, then the Adapter
 * pages. Swipe-refresh gets each tab's list and a GetVideoCollection per tab, index-aligned with
 * Statics.Tabs. Selecting a page raises TabChanged, which records CurrentTabPosition and asks that
 * tab to load its data.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.SwipeRefreshLayout.Widget;
using AndroidX.ViewPager.Widget;
using RutorWidget.Fragments;

namespace RutorWidget
{
    /// <summary>
    /// The main screen: one tab per visible catalogue category, with pull to refresh.
    /// </summary>
    [Activity(Label = "Rutor Widget", MainLauncher = true, Theme = "@style/Theme.AppCompat.NoActionBar",
        ScreenOrientation = ScreenOrientation.User)]
    public class Act : AppCompatActivity
    {
        /// <summary>
        /// Points at the last activity created, set first thing in OnCreate so code outside the
        /// activity can reach the live screen.
        /// </summary>
        public static Act ActClass;
        /// <summary>
        /// Written only by the TabChanged handler; LockScreenReceiver reads it to reload the tab on
        /// screen.
        /// </summary>
        public static int CurrentTabPosition;

        /// <summary>
        /// The categories shown as tabs, in tab order.
        /// </summary>
        public static Dictionary<string, bool> Categories;

        public ViewPager ViewPager;
        private ProgressBar _loadingBar;

        public event TabChangeHandler TabChanged;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ActClass = this;
            SetContentView(Resource.Layout.Main);
            // Settings must be loaded and their URLs set before GetUri runs below, since GetUri
            // reads CategoriesUri; a null load falls back to defaults.
            Statics.SettingsValues = SettingsValues.LoadSettings() ?? new SettingsValues();
            Statics.SettingsValues.SetUrls();
            // The placeholder thumbnail is decoded once and kept across re-creations of the
            // activity.
            Statics.Bitmap ??= BitmapFactory.DecodeResource(Resources, Resource.Drawable.icon_down);
            if (!Statics.DaemonServiceIsRunning)
                StartForegroundService(new Intent(this, typeof(DaemonService)));
            Statics.MobileAdsInit();
            TorrentDownloader.TorrentDownloader.LoadSaved();

            Categories = Statics.SettingsValues.MainCategories.Where(x => x.Value)
                .ToDictionary(x => x.Key, x => x.Value);
            // For key "kino" a tab gets the URI CategoriesUri + "kino" and the title "Зарубежные
            // фильмы"; an enabled key missing from Settings.Categories throws KeyNotFoundException
            // here.
            Statics.Tabs = Categories.Select(x => new Tabs(GetUri(x.Key), Settings.Categories[x.Key])).ToList();

            _loadingBar = FindViewById<ProgressBar>(Resource.Id.loadingBar);
            ViewPager = FindViewById<ViewPager>(Resource.Id.viewPager);
            var swipeRefresh = FindViewById<SwipeRefreshLayout>(Resource.Id.swipeRefresh);
            var adapter = new Adapter(SupportFragmentManager);
            ViewPager.Adapter = adapter;
            ViewPager.SetOnTouchListener(new OnTouchListener(swipeRefresh));
            // Both lists hold one element per tab in Statics.Tabs order, so the refresh listener
            // can pair a tab's list with its own loader by index.
            swipeRefresh.SetOnRefreshListener(new SwipeOnRefresh(swipeRefresh,
                Statics.Tabs.Select(x => (Dictionary<string, GetAllData.PageData>)x.Collection).ToList(),
                Statics.Tabs.Select(_ => new GetVideoCollection()).ToList(), adapter));

            TabChanged += position =>
            {
                CurrentTabPosition = position;
                Statics.Tabs[position].GetData("");
            };
            // PageSelected fires only on a page change, so the first page is loaded by the
            // explicit call below; the count guard avoids indexing an empty tab list.
            ViewPager.PageSelected += (_, e) => TabChanged?.Invoke(e.Position);
            if (Statics.Tabs.Count > 0)
                TabChanged?.Invoke(ViewPager.CurrentItem);
        }

        public static string GetUri(string key)
        {
            // Plain concatenation: with CategoriesUri ending in "/" and key "anime" the result is
            // CategoriesUri + "anime".
            return Statics.SettingsValues!.CategoriesUri + key;
        }

        /// <summary>
        /// Shows the loading indicator in place of the list.
        /// </summary>
        public void HideCollection()
        {
            RunOnUiThread(() =>
            {
                _loadingBar.Visibility = ViewStates.Visible;
                ViewPager.Visibility = ViewStates.Invisible;
            });
        }

        /// <summary>
        /// Gone removes the progress bar from layout, while HideCollection makes the pager
        /// Invisible so it keeps its size; RunOnUiThread lets background loaders call both methods.
        /// </summary>
        public void ShowCollection()
        {
            RunOnUiThread(() =>
            {
                _loadingBar.Visibility = ViewStates.Gone;
                ViewPager.Visibility = ViewStates.Visible;
            });
        }
    }
}
