// Stand-in for the Yandex Mobile Ads SDK's initialisation and native ad loaders (Xamarin binding,
// namespaces Com.Yandex.Mobile.Ads.Common and .Nativeads): initialisation completes at once; loaders get
// no fill unless a test queued ads with NativeBulkAdLoader.QueueAdsForNextLoad.
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Com.Yandex.Mobile.Ads.Common;

namespace Com.Yandex.Mobile.Ads.Common
{
    public static class MobileAds
    {
        public static void Initialize(Context context, IInitializationListener initializationListener) =>
            initializationListener?.OnInitializationCompleted();
    }
}

namespace Com.Yandex.Mobile.Ads.Nativeads
{
    public sealed class NativeAdRequestConfiguration : Java.Lang.Object
    {
        NativeAdRequestConfiguration() { }

        public sealed class Builder
        {
            public Builder(string adUnitId) { }
            public NativeAdRequestConfiguration Build() => new NativeAdRequestConfiguration();
        }
    }

    public interface INativeAdLoadListener : IJavaObject
    {
        void OnAdFailedToLoad(AdRequestError p0);
        void OnAdLoaded(INativeAd p0);
    }

    public interface INativeBulkAdLoadListener : IJavaObject
    {
        void OnAdsFailedToLoad(AdRequestError p0);
        void OnAdsLoaded(IList<INativeAd> p0);
    }

    static class NoFill
    {
        public static AdRequestError Error => new AdRequestError(AdRequestError.Code.NoFill, "Ad request completed successfully, but there are no ads available.");
    }

    public class NativeAdLoader : Java.Lang.Object
    {
        INativeAdLoadListener listener;
        public NativeAdLoader(Context context) { }
        public void SetNativeAdLoadListener(INativeAdLoadListener p0) => listener = p0;
        /// <summary>
        /// Always reports no fill, before LoadAd returns, whatever the request; the Yandex loader
        /// requests an ad over the network and calls the listener later.
        /// </summary>
        public void LoadAd(NativeAdRequestConfiguration p0) => listener?.OnAdFailedToLoad(NoFill.Error);
    }

    public class NativeBulkAdLoader : Java.Lang.Object
    {
        static readonly Queue<INativeAd> queued = new();
        INativeBulkAdLoadListener listener;

        /// <summary>Test-only: the next LoadAds hands out these ads (up to its count) instead of no fill.</summary>
        public static void QueueAdsForNextLoad(params INativeAd[] ads)
        {
            lock (queued) foreach (var ad in ads) queued.Enqueue(ad);
        }

        public NativeBulkAdLoader(Context context) { }
        public void SetNativeBulkAdLoadListener(INativeBulkAdLoadListener p0) => listener = p0;

        /// <summary>
        /// Queued ads or no fill are reported before LoadAds returns; the SDK reports to the
        /// listener asynchronously.
        /// </summary>
        public void LoadAds(NativeAdRequestConfiguration p0, int p1)
        {
            var ads = new List<INativeAd>();
            lock (queued)
                while (ads.Count < p1 && queued.Count > 0) ads.Add(queued.Dequeue());
            if (ads.Count == 0) listener?.OnAdsFailedToLoad(NoFill.Error);
            else listener?.OnAdsLoaded(ads);
        }
    }
}
