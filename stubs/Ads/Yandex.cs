// Stand-in for the Yandex Mobile Ads SDK types that 001 (the binding) names but does not hold; members only as 001 and the app use them.
using Android.Content;
using Android.Runtime;
using Android.Widget;

namespace Com.Yandex.Mobile.Ads.Common
{
    [Register("com/yandex/mobile/ads/common/AdRequestError", DoNotGenerateAcw = true)]
    public class AdRequestError : Java.Lang.Object
    {
        /// <summary>
        /// The code is dropped and no getter for it exists here; the SDK's AdRequestError keeps it
        /// and returns it from getCode.
        /// </summary>
        public AdRequestError(int code, string description) { Description = description; }
        public string Description { get; }

        public static class Code
        {
            public const int NoFill = 4;
        }
    }

    [Register("com/yandex/mobile/ads/common/AdTheme", DoNotGenerateAcw = true)]
    public sealed class AdTheme : Java.Lang.Object { }
}

namespace Com.Yandex.Mobile.Ads.Instream
{
    [Register("com/yandex/mobile/ads/instream/InstreamAdBreakPosition", DoNotGenerateAcw = true)]
    public class InstreamAdBreakPosition : Java.Lang.Object { }
}

namespace Com.Yandex.Mobile.Ads.Nativeads
{
    [Register("com/yandex/mobile/ads/nativeads/NativeAdAssets", DoNotGenerateAcw = true)]
    public class NativeAdAssets : Java.Lang.Object { }

    [Register("com/yandex/mobile/ads/nativeads/NativeAdType", DoNotGenerateAcw = true)]
    public sealed class NativeAdType : Java.Lang.Object { }

    [Register("com/yandex/mobile/ads/nativeads/NativeAdImageLoadingListener", "", "")]
    public interface INativeAdImageLoadingListener : IJavaObject { }

    [Register("com/yandex/mobile/ads/nativeads/NativeAdEventListener", "", "")]
    public interface INativeAdEventListener : IJavaObject { }

    [Register("com/yandex/mobile/ads/nativeads/NativeAdView", DoNotGenerateAcw = true)]
    public class NativeAdView : FrameLayout
    {
        public NativeAdView(Context context) : base(context) { }
    }

    [Register("com/yandex/mobile/ads/nativeads/MediaView", DoNotGenerateAcw = true)]
    public class MediaView : FrameLayout
    {
        public MediaView(Context context) : base(context) { }
    }
}
