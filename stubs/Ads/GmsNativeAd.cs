// Stand-in for the Google Mobile Ads SDK's native ads (Xamarin binding, namespace Android.Gms.Ads.NativeAd):
// the ad (made only by the SDK, here by tests), its options and the views it binds to.
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.Gms.Ads.NativeAd
{
    public abstract class NativeAd : Java.Lang.Object
    {
        public abstract string Headline { get; }
        public abstract string Body { get; }
        public abstract string CallToAction { get; }
        public abstract Image Icon { get; }
        public abstract string Price { get; }
        public abstract string Store { get; }
        public abstract Java.Lang.Double StarRating { get; }
        public abstract string Advertiser { get; }

        public abstract class Image : Java.Lang.Object
        {
            public abstract Drawable Drawable { get; }
        }

        public interface IOnNativeAdLoadedListener : IJavaObject
        {
            void OnNativeAdLoaded(NativeAd ad);
        }
    }

    public sealed class NativeAdOptions : Java.Lang.Object
    {
        public const int NativeMediaAspectRatioAny = 1;

        public sealed class Builder
        {
            public Builder SetMediaAspectRatio(int mediaAspectRatio) => this;
            public Builder SetRequestMultipleImages(bool requestMultipleImages) => this;
            public Builder SetVideoOptions(VideoOptions videoOptions) => this;
            public NativeAdOptions Build() => new NativeAdOptions();
        }
    }

    [Register("com/google/android/gms/ads/nativead/MediaView")]
    public class MediaView : FrameLayout
    {
        public MediaView(Context context) : base(context) { }
    }

    /// <summary>Holds the asset views the app assigns and the ad it is given.</summary>
    [Register("com/google/android/gms/ads/nativead/NativeAdView")]
    public class NativeAdView : FrameLayout
    {
        public NativeAdView(Context context) : base(context) { }

        public MediaView MediaView { get; set; }
        public View HeadlineView { get; set; }
        public View BodyView { get; set; }
        public View CallToActionView { get; set; }
        public View IconView { get; set; }
        public View PriceView { get; set; }
        public View StarRatingView { get; set; }
        public View StoreView { get; set; }
        public View AdvertiserView { get; set; }
        public View ImageView { get; set; }

        /// <summary>
        /// The ad is ignored here; in the SDK, SetNativeAd registers the ad with this view, so
        /// clicks and impressions on the asset views are tracked and the MediaView shows the ad's
        /// media.
        /// </summary>
        public void SetNativeAd(NativeAd ad) { }
    }
}
