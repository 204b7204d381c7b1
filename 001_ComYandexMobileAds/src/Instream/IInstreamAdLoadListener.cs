/*
 * Declares the Java listener that reports how an instream ad load ended. Failure gives a string,
 * and success gives the loaded IInstreamAd.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Mobile.Ads.Instream {
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/instream/InstreamAdLoadListener", "", "Com.Yandex.Mobile.Ads.Instream.IInstreamAdLoadListenerInvoker")]
	public interface IInstreamAdLoadListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// Unlike the app-open load failure, which passes an AdRequestError, this failure passes
		/// only a string.
		/// </summary>
		[global::Android.Runtime.Register ("onInstreamAdFailedToLoad", "(Ljava/lang/String;)V", "GetOnInstreamAdFailedToLoad_Ljava_lang_String_Handler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdLoadListenerInvoker, ClassLibrary1")]
		void OnInstreamAdFailedToLoad (string p0);

		/// <summary>
		/// The delivered IInstreamAd is the object whose AdBreaks list describes the ad's breaks.
		/// </summary>
		[global::Android.Runtime.Register ("onInstreamAdLoaded", "(Lcom/yandex/mobile/ads/instream/InstreamAd;)V", "GetOnInstreamAdLoaded_Lcom_yandex_mobile_ads_instream_InstreamAd_Handler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdLoadListenerInvoker, ClassLibrary1")]
		void OnInstreamAdLoaded (global::Com.Yandex.Mobile.Ads.Instream.IInstreamAd p0);
	}
}
