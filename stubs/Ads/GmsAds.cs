// Stand-in for the Google Mobile Ads SDK (Xamarin binding, namespaces Android.Gms.Ads, .AdManager, .Initialization):
// initialisation completes at once; loaders and banners get no fill unless a test queued ads with AdLoader.QueueAdsForNextLoad.
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Widget;
using GmsNativeAd = Android.Gms.Ads.NativeAd.NativeAd;

namespace Android.Gms.Ads
{
    public static class MobileAds
    {
        /// <summary>
        /// The listener is called at once, on the calling thread, with an empty status; the Google
        /// Mobile Ads SDK calls it only after its adapters finish initialising.
        /// </summary>
        public static void Initialize(Context context, Initialization.IOnInitializationCompleteListener listener) =>
            listener?.OnInitializationComplete(new Initialization.InitializationStatus());
    }

    public class AdRequest : Java.Lang.Object
    {
        public sealed class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    [Register("com/google/android/gms/ads/LoadAdError", DoNotGenerateAcw = true)]
    public sealed class LoadAdError : Java.Lang.Object
    {
        public const int ErrorCodeNoFill = 3;
        internal LoadAdError(int code, string message) { Code = code; Message = message; }
        public int Code { get; }
        public string Message { get; }
    }

    public abstract class AdListener : Java.Lang.Object
    {
        public virtual void OnAdLoaded() { }
        public virtual void OnAdFailedToLoad(LoadAdError p0) { }
    }

    [Register("com/google/android/gms/ads/AdView")]
    public class AdView : FrameLayout
    {
        public AdView(Context context) : base(context) { }

        /// <summary>No fill: the banner stays empty.</summary>
        public void LoadAd(AdRequest request) { }
    }

    public sealed class VideoOptions : Java.Lang.Object
    {
        public sealed class Builder
        {
            public Builder SetStartMuted(bool startMuted) => this;
            public VideoOptions Build() => new VideoOptions();
        }
    }

    public sealed class AdLoader : Java.Lang.Object
    {
        static readonly Queue<GmsNativeAd> queued = new();
        AdListener adListener;
        GmsNativeAd.IOnNativeAdLoadedListener nativeListener;

        /// <summary>Test-only: the next LoadAds hands out these ads (up to its count) instead of no fill.</summary>
        public static void QueueAdsForNextLoad(params GmsNativeAd[] ads)
        {
            lock (queued) foreach (var ad in ads) queued.Enqueue(ad);
        }

        /// <summary>
        /// The request is ignored and every callback runs before LoadAds returns; the SDK loads
        /// over the network and calls the listeners later, on the main thread.
        /// </summary>
        public void LoadAds(AdRequest request, int maxNumberOfAds)
        {
            var ads = new List<GmsNativeAd>();
            lock (queued)
                while (ads.Count < maxNumberOfAds && queued.Count > 0) ads.Add(queued.Dequeue());
            if (ads.Count == 0)
                adListener?.OnAdFailedToLoad(new LoadAdError(LoadAdError.ErrorCodeNoFill, "No fill."));
            foreach (var ad in ads)
            {
                nativeListener?.OnNativeAdLoaded(ad);
                adListener?.OnAdLoaded();
            }
        }

        public sealed class Builder
        {
            readonly AdLoader loader = new();
            public Builder(Context context, string adUnitId) { }
            public Builder WithAdListener(AdListener listener) { loader.adListener = listener; return this; }
            public Builder ForNativeAd(GmsNativeAd.IOnNativeAdLoadedListener listener) { loader.nativeListener = listener; return this; }
            public Builder WithNativeAdOptions(NativeAd.NativeAdOptions options) => this;
            public AdLoader Build() => loader;
        }
    }
}

namespace Android.Gms.Ads.AdManager
{
    public sealed class AdManagerAdRequest : AdRequest
    {
        public new sealed class Builder
        {
            public AdManagerAdRequest Build() => new AdManagerAdRequest();
        }
    }
}

namespace Android.Gms.Ads.Initialization
{
    public interface IInitializationStatus : IJavaObject { }

    public interface IOnInitializationCompleteListener : IJavaObject
    {
        void OnInitializationComplete(IInitializationStatus p0);
    }

    sealed class InitializationStatus : Java.Lang.Object, IInitializationStatus { }
}
