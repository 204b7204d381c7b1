/*
 * Tests that native ads from the two ad SDKs reach list rows. Fake ads are queued on the loaders,
 * the fetchers hand them out, fill a row's views and record in Statics whether each stored ad has
 * been shown yet. The AdMob tests go through RowWithDeliveredAd, the no-fill test through the
 * launched app's first tab, and the Yandex test calls PopulateYandexAdView three times on one row
 * to cover first showing, collapsing and the next batch.
 */
using System.Linq;
using Android.App;
using Android.Gms.Ads;
using Android.Views;
using Android.Widget;
using Com.Yandex.Mobile.Ads.Nativeads;
using RutorWidget;
using RutorWidget.Adapters;
using RutorWidget.Ads;
using Xunit;
using NativeAd = Android.Gms.Ads.NativeAd.NativeAd;

namespace Tests
{
    public class AdsTests
    {
        /// <summary>
        /// A fixed AdMob ad: only Body varies, so a test can pass null for it. The 4.5 rating and
        /// the null Price are what the assertions expect as a 4.5f RatingBar and a hidden price
        /// view.
        /// </summary>
        private sealed class GoogleAd(string body) : NativeAd
        {
            public override string Headline => "Best app";
            public override string Body => body;
            public override string CallToAction => "Install";
            public override Image Icon => null;
            public override string Price => null;
            public override string Store => null;
            public override Java.Lang.Double StarRating => new(4.5);
            public override string Advertiser => null;
        }

        /// <summary>
        /// Bound counts BindNativeAd calls, so a test can see whether, and how often, the ad was
        /// put into a row; every other member does nothing or returns null.
        /// </summary>
        private sealed class YandexAd : Java.Lang.Object, INativeAd
        {
            public int Bound;
            public NativeAdAssets AdAssets => null;
            public NativeAdType AdType => null;
            public string Info => null;
            public void AddImageLoadingListener(INativeAdImageLoadingListener p0) { }
            public void BindNativeAd(NativeAdViewBinder p0) => Bound++;
            public void LoadImages() { }
            public void RemoveImageLoadingListener(INativeAdImageLoadingListener p0) { }
            public void SetNativeAdEventListener(INativeAdEventListener p0) { }
        }

        private static View Inflate(int layout) => LayoutInflater.From(Application.Context).Inflate(layout, null, false);

        /// <summary>
        /// Views are looked up inside the holder's RelLay, the view whose visibility and height the
        /// tests check for the whole row.
        /// </summary>
        private static T View<T>(ViewHolderForRecycleView holder, int id) where T : View => holder.RelLay.FindViewById<T>(id);

        // The loader hands the queued ad to the fetcher that the SDK's initialisation makes.
        private static ViewHolderForRecycleView RowWithDeliveredAd(string body, int layout, bool small)
        {
            AdLoader.QueueAdsForNextLoad(new GoogleAd(body));
            Statics.Ad = new AdMobFetcher();
            // Polls instead of asserting at once, so the row is filled only after the one queued
            // ad is stored in Statics.NativeAds.
            TestApp.WaitFor(() => Statics.NativeAds!.Count == 1);
            var holder = new ViewHolderForRecycleView(Inflate(layout));
            // The small flag selects the sm_ views of the EmptyItem layout, which the small-row
            // test reads.
            AdMobFetcher.PopulateAdView(Application.Context, holder, small);
            return holder;
        }

        [Fact]
        public void DeliveredAdMobAd_ShowsHeadlineBodyAndButton_AndIsMarkedShown()
        {
            using var app = new TestApp();
            var holder = RowWithDeliveredAd("Plays every video", Resource.Layout.AdItem, false);

            Assert.Equal(ViewStates.Visible, holder.RelLay.Visibility);
            Assert.Equal(ViewGroup.LayoutParams.WrapContent, holder.RelLay.LayoutParameters.Height);
            Assert.Equal("Best app", View<TextView>(holder, Resource.Id.txtTitle).Text);
            Assert.Equal("Plays every video", View<TextView>(holder, Resource.Id.txtDescription).Text);
            Assert.Equal("Install", View<Button>(holder, Resource.Id.btnGetOffer).Text);
            Assert.Equal(4.5f, View<RatingBar>(holder, Resource.Id.rtbReview).Rating);
            Assert.Equal(ViewStates.Gone, View<TextView>(holder, Resource.Id.txtPrice).Visibility);
            // Key true marks the stored ad as shown once it has been put into a row.
            Assert.True(Statics.NativeAds![0].Key);
        }

        [Fact]
        public void SmallAdMobRow_HidesAnAdWithoutBody()
        {
            using var app = new TestApp();
            // A null body with the small layout: the title is still set, yet the whole row ends up
            // hidden.
            var holder = RowWithDeliveredAd(null, Resource.Layout.EmptyItem, true);

            Assert.Equal("Best app", View<TextView>(holder, Resource.Id.sm_txtTitle).Text);
            Assert.Equal(ViewStates.Gone, View<TextView>(holder, Resource.Id.sm_txtDescription).Visibility);
            Assert.Equal(ViewStates.Gone, holder.RelLay.Visibility);
        }

        [Fact]
        public void WithNoFill_TheTabsAdRowCollapses_AndAllReleasesShow()
        {
            using var app = new TestApp();
            AndroidHost.Launch();
            var list = Statics.Tabs![0].MRecyclerView;
            // Four children: three releases and the ad row, which sits at index 2.
            TestApp.WaitFor(() => list.ChildCount == 4);

            var adRow = list.GetChildAt(2);
            Assert.IsAssignableFrom<Android.Gms.Ads.NativeAd.NativeAdView>(adRow);
            // No ad was queued, so nothing is stored and the row stays a NativeAdView but is
            // hidden with height 0, leaving the releases around it readable.
            Assert.Equal(ViewStates.Gone, adRow.Visibility);
            Assert.Equal(0, adRow.LayoutParameters.Height);
            Assert.Empty(Statics.NativeAds!);
            Assert.All(new[] { 0, 1, 3 }, i => Assert.NotEmpty(list.GetChildAt(i).FindViewById<TextView>(Resource.Id.textView).Text));
        }

        [Fact]
        public void YandexAd_IsShownOnce_ThenTheRowCollapsesAndTheNextBatchIsRequested()
        {
            using var app = new TestApp();
            var first = new YandexAd();
            var second = new YandexAd();
            NativeBulkAdLoader.QueueAdsForNextLoad(first);
            // Loads the queued first ad into Statics.YandexNativeAds before any row asks for one.
            YandexAdsInitializationListener.RequestYandexAds(null, false);
            var row = Inflate(Resource.Layout.EmptyItemAd);
            var activity = new Activity();

            // First fill: the unshown ad is bound once, the row is visible and the stored ad is
            // marked shown.
            YandexAdsFetcher.PopulateYandexAdView(activity, row, false);
            Assert.Equal(1, first.Bound);
            Assert.Equal(ViewStates.Visible, row.Visibility);
            Assert.True(Statics.YandexNativeAds!.Single().Key);

            // Second fill with only a shown ad stored: nothing is bound again, the row collapses
            // to height 0, and a new request picks up the second ad queued just before.
            NativeBulkAdLoader.QueueAdsForNextLoad(second);
            YandexAdsFetcher.PopulateYandexAdView(activity, row, false);
            Assert.Equal(1, first.Bound);
            Assert.Equal(ViewStates.Gone, row.Visibility);
            Assert.Equal(0, row.LayoutParameters.Height);
            TestApp.WaitFor(() => Statics.YandexNativeAds.Single().Value == second);

            // With the last argument true, the second ad is bound and the row shows but its
            // yandex_media view is hidden.
            YandexAdsFetcher.PopulateYandexAdView(activity, row, true);
            Assert.Equal(1, second.Bound);
            Assert.Equal(ViewStates.Visible, row.Visibility);
            Assert.Equal(ViewStates.Gone, row.FindViewById(Resource.Id.yandex_media).Visibility);
        }
    }
}
