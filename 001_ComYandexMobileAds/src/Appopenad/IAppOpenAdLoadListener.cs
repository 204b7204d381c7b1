/*
 * Declares the Java listener that reports how an app-open ad load ended. OnAdFailedToLoad receives
 * an AdRequestError, and OnAdLoaded receives the ready IAppOpenAd.
 * IAppOpenAdLoadListenerImplementor implements it to raise .NET events.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Yandex.Mobile.Ads.Appopenad;

namespace Com.Yandex.Mobile.Ads.Appopenad {
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/appopenad/AppOpenAdLoadListener", "", "Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdLoadListenerInvoker")]
	public interface IAppOpenAdLoadListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// The error arrives as the concrete AdRequestError class, not as an interface wrapper.
		/// </summary>
		[global::Android.Runtime.Register ("onAdFailedToLoad", "(Lcom/yandex/mobile/ads/common/AdRequestError;)V", "GetOnAdFailedToLoad_Lcom_yandex_mobile_ads_common_AdRequestError_Handler:Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdLoadListenerInvoker, ClassLibrary1")]
		void OnAdFailedToLoad (Com.Yandex.Mobile.Ads.Common.AdRequestError p0);

		/// <summary>
		/// The IAppOpenAd delivered here is the object that exposes SetAdEventListener and Show.
		/// </summary>
		[global::Android.Runtime.Register ("onAdLoaded", "(Lcom/yandex/mobile/ads/appopenad/AppOpenAd;)V", "GetOnAdLoaded_Lcom_yandex_mobile_ads_appopenad_AppOpenAd_Handler:Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdLoadListenerInvoker, ClassLibrary1")]
		void OnAdLoaded (Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAd p0);
	}
}
