/*
 * Maps a release dictionary onto list rows by position. ElementAt walks the dictionary in
 * enumeration order, so position n is the n-th entry. An entry keyed "Ad" gets its own view type.
 * Its layout depends on whether Yandex native ads are loaded and on which screen the adapter
 * serves. Binding either fills an ad or shows the release's name, size and thumbnail, with an
 * ItemClickListener on both.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using RutorWidget.Ads;

namespace RutorWidget.Adapters
{
    /// <summary>
    /// Rows of a release list; the "Ad" entry is the ad row. Tabs show the full AdMob layout, the
    /// related list the small one.
    /// </summary>
    public class TabRecycleViewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Any value other than the base view type works; the base call returns 0 for ordinary
        /// rows.
        /// </summary>
        private const int AdRow = 1;
        private readonly Activity _context;
        private readonly Dictionary<string, GetAllData.PageData> _collection;
        private readonly GetVideoCollection.WhoAreYou _whoAreYou;

        public TabRecycleViewAdapter(Activity context, Dictionary<string, GetAllData.PageData> collection,
            GetVideoCollection.WhoAreYou whoAreYou)
        {
            _context = context;
            _collection = collection;
            _whoAreYou = whoAreYou;
        }

        /// <summary>
        /// Counts the "Ad" entry too, so a list of 5 releases plus its ad has 6 rows.
        /// </summary>
        public override int ItemCount => _collection.Count;

        public override int GetItemViewType(int position)
        {
            // ElementAt enumerates from the start on each call, so lookup cost grows with the
            // position.
            return _collection.ElementAt(position).Key == "Ad" ? AdRow : base.GetItemViewType(position);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var inflater = _context.LayoutInflater;
            if (viewType != AdRow)
                return new ViewHolderForRecycleView(inflater.Inflate(Resource.Layout.ListItem, parent, false)!);
            // Layout choice for the ad row: Yandex ads loaded gives EmptyItemAd; otherwise the
            // downloads screen gives AdItem and the related list gives EmptyItem.
            if (Statics.YandexNativeAds is not null && Statics.YandexNativeAds.Count > 0)
                return new ViewHolderForRecycleView(inflater.Inflate(Resource.Layout.EmptyItemAd, parent, false)!);
            return new ViewHolderForRecycleView(inflater.Inflate(
                _whoAreYou == GetVideoCollection.WhoAreYou.Download ? Resource.Layout.AdItem : Resource.Layout.EmptyItem,
                parent, false)!);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = (ViewHolderForRecycleView)holder;
            var item = _collection.ElementAt(position);
            // Only the downloads screen gets the full ad; every other WhoAreYou value asks for the
            // small one.
            var needSmallAd = _whoAreYou != GetVideoCollection.WhoAreYou.Download;
            if (item.Key == "Ad")
            {
                if (Statics.YandexNativeAds is not null && Statics.YandexNativeAds.Count > 0)
                    YandexAdsFetcher.PopulateYandexAdView(_context, viewHolder.RelLay, needSmallAd);
                else
                    AdMobFetcher.PopulateAdView(_context, viewHolder, needSmallAd);
                // Ad rows get no text, image or click listener.
                return;
            }

            // A fresh listener per bind carries this row's entry, so a recycled holder never keeps
            // the previous release's click target.
            var itemClickListener = new ItemClickListener(item, _context, Statics.SettingsValues!.MainUri);
            // Name and size sit on two lines.
            viewHolder.Name.Text = $"{item.Value.Name}{System.Environment.NewLine}{item.Value.Size}";
            viewHolder.Name.SetOnClickListener(itemClickListener);
            viewHolder.Image.SetImageBitmap(item.Value.Bitmap);
            viewHolder.Image.SetOnClickListener(itemClickListener);
        }
    }
}
