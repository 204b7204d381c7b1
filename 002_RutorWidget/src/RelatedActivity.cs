/*
 * Shows a list of related links passed in by the caller. The "json" extra is read as a dictionary
 * from key to a list of strings, and each entry becomes a PageData row that shares the caller's
 * category, kinopoisk link and parent page address. An "Ad" placeholder row may be inserted, and
 * the result is handed to the list adapter. Banner ads load only on non-TV devices.
 */
using System.Net.Http.Json;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Ads;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using System;
using System.Collections.Generic;
using System.Net.Http;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;


namespace RutorWidget
{
    [Activity(Label = "Связанные ссылки", MainLauncher = false, WindowSoftInputMode = SoftInput.AdjustResize,
             Theme = "@style/Theme.AppCompat.NoActionBar", ScreenOrientation = ScreenOrientation.User)]
    public class RelatedActivity : AppCompatActivity
    {
        private RecyclerView _recyclerView;
        //Список
        private SearchDict _dict;
        private Toolbar _toolbar;
        private AdView _adView;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Create your application here
            SetContentView(Resource.Layout.Search);
            try
            {
                // Ad setup is skipped on TV. Any failure here is logged and swallowed, so the list
                // still builds without an ad.
                if (!Statics.IsItTv())
                {
                    Statics.MobileAdsInit();
                    _adView = FindViewById<AdView>(Resource.Id.adViewG);
                    var request = new AdRequest.Builder().Build();
                    _adView?.LoadAd(request);
                }
            }
            catch (Exception e)
            {
                Statics.Log($"ERROR on Search - OnCreate - initializationAd {e}", true);
            }
            string dict = Intent?.GetStringExtra("json");
            string category = Intent?.GetStringExtra("category");
            string kino = Intent?.GetStringExtra("kinopoisk");
            string parentId = Intent?.GetStringExtra("parentId");
            _toolbar = FindViewById<Toolbar>(Resource.Id.search_toolbar);
            SetSupportActionBar(_toolbar);
            _toolbar.SetNavigationOnClickListener(new BackArrowClickListener(this));
            // The dictionary is built only when this instance has none yet, so the existing rows
            // are reused instead of being rebuilt.
            if (_dict == null)
            {
                _dict = new SearchDict();
                if (dict != null)
                {
                    // The JSON is parsed synchronously on the UI thread through .Result. The value
                    // must be an object whose values are string arrays.
                    var myValueDic = new StringContent(dict).ReadFromJsonAsync<Dictionary<string, List<string>>>().Result;
                    if (myValueDic != null)
                    {
                        foreach (var (key, value) in myValueDic)
                        {
                            // Every row gets the same Href (ContentUri + parentId), the shared
                            // placeholder Bitmap and empty image fields. Only Name (list element
                            // 0) and Size (list element 2) differ per row, so each list needs at
                            // least three elements or indexing throws.
                            _dict.Add(key, new GetAllData.PageData
                            {
                                Bitmap = Statics.Bitmap,
                                Category = category,
                                Href = Statics.SettingsValues.ContentUri + parentId,
                                ImageLink = string.Empty,
                                TorrentFileName = string.Empty,
                                ImageName = string.Empty,
                                Name = value?[0],
                                KinopoiskLink = kino,
                                Size = value?[2]
                            });

                            // An "Ad" row is inserted once, when the count equals AdPlace[0] or
                            // AdPlace[1]; ContainsKey keeps it from being added twice.
                            if ((_dict.Count == Statics.AdPlace[0] || _dict.Count == Statics.AdPlace[1]) && !_dict.ContainsKey("Ad"))
                            {
                                // The count is checked after the entry is added. If AdPlace[0] is
                                // 3, the third real row makes Count 3 and "Ad" becomes the fourth
                                // entry.
                                _dict.Add("Ad", new());
                            }
                        }
                    }
                }
            }

            // RelatedAct tells the shared adapter which screen it is serving. If the recycler view
            // is missing from the layout, nothing is bound.
            _recyclerView = FindViewById<RecyclerView>(Resource.Id.search_recycler_view);
            if (_recyclerView != null)
                _recyclerView.SetAdapter(new Adapters.TabRecycleViewAdapter(this, _dict,
                    GetVideoCollection.WhoAreYou.RelatedAct));
        }
    }
}
