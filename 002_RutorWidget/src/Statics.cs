using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Ads;
using Android.Widget;
using Com.Yandex.Mobile.Ads.Nativeads;
using RutorWidget.Ads;
using RutorWidget.Fragments;
using RutorWidget.TorrentDownloader;
using Bitmap = Android.Graphics.Bitmap;
using NativeAd = Android.Gms.Ads.NativeAd.NativeAd;

namespace RutorWidget
{
    /// <summary>
    /// State shared by the activities, fragments, adapters and services of the app.
    /// </summary>
    public static class Statics
    {
        public static AdMobFetcher? Ad;

        /// <summary>
        /// 1-based places of the ad row: the tabs put it after the AdPlace[0]-th release, the
        /// downloads list keeps its placeholder entry at AdPlace[0] - 1.
        /// </summary>
        public static int[]? AdPlace = { 2, 2 };

        public static int AdToShowIndex = -1;
        public static int YandexAdToShowIndex = -1;

        /// <summary>
        /// Shown in a row until its thumbnail arrives.
        /// </summary>
        public static Bitmap? Bitmap;

        public static bool DaemonServiceIsRunning;
        public static bool DownloaderDaemonServiceIsRunning;
        public static bool StreamerDaemonServiceIsRunning;
        public static LockScreenReceiver? LockReceiver;
        public static List<KeyValuePair<bool, NativeAd>>? NativeAds = new();
        public static List<KeyValuePair<bool, INativeAd>>? YandexNativeAds = new();
        public static NotificationManager? NotificationManager;

        /// <summary>
        /// The catalogue servers; the first one serves search on port 46665.
        /// </summary>
        public static readonly string[] ServerIps = { "203.0.113.20", "203.0.113.21" };

        public static SettingsValues? SettingsValues;
        public static List<Tabs>? Tabs = new();
        public static TorList TorrentDownloaders = new();
        private static bool _mobileAdsInitialized;

        public static string SdPath => Application.Context.GetExternalFilesDir(null)!.AbsolutePath;

        public static void Log(string message, bool isError = false)
        {
            if (isError)
                Android.Util.Log.Error("RutorWidget", message);
            else
                Android.Util.Log.Info("RutorWidget", message);
        }

        public static void ShowToast(Context context, string text)
        {
            Application.SynchronizationContext.Post(_ => Toast.MakeText(context, text, ToastLength.Short)?.Show(), null);
        }

        public static void CancelMessage(int messageId)
        {
            NotificationManager?.Cancel(messageId);
        }

        public static bool IsItTv()
        {
            return Application.Context.PackageManager?.HasSystemFeature(PackageManager.FeatureLeanback) == true;
        }

        public static void MobileAdsInit()
        {
            if (_mobileAdsInitialized) return;
            _mobileAdsInitialized = true;
            MobileAds.Initialize(Application.Context, new InitializationCompleteListener());
            Com.Yandex.Mobile.Ads.Common.MobileAds.Initialize(Application.Context, new YandexAdsInitializationListener());
        }
    }
}
