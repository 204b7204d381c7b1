/*
 * Declares the Java callback interface for banner ads. It covers load success and failure, clicks,
 * impressions, and the user leaving and returning to the app. Unlike the app-open types, the load
 * outcome and the display events share this one interface.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Mobile.Ads.Banner {
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/banner/BannerAdEventListener", "", "Com.Yandex.Mobile.Ads.Banner.IBannerAdEventListenerInvoker")]
	public interface IBannerAdEventListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		[global::Android.Runtime.Register ("onAdClicked", "()V", "GetOnAdClickedHandler:Com.Yandex.Mobile.Ads.Banner.IBannerAdEventListenerInvoker, ClassLibrary1")]
		void OnAdClicked ();

		/// <summary>
		/// Failure details arrive as the concrete AdRequestError class rather than through an
		/// interface wrapper.
		/// </summary>
		[global::Android.Runtime.Register ("onAdFailedToLoad", "(Lcom/yandex/mobile/ads/common/AdRequestError;)V", "GetOnAdFailedToLoad_Lcom_yandex_mobile_ads_common_AdRequestError_Handler:Com.Yandex.Mobile.Ads.Banner.IBannerAdEventListenerInvoker, ClassLibrary1")]
		void OnAdFailedToLoad (Com.Yandex.Mobile.Ads.Common.AdRequestError p0);

		/// <summary>
		/// The signature is ()V, so a successful load passes no data to the listener, unlike the
		/// app-open OnAdLoaded, which receives the ad.
		/// </summary>
		[global::Android.Runtime.Register ("onAdLoaded", "()V", "GetOnAdLoadedHandler:Com.Yandex.Mobile.Ads.Banner.IBannerAdEventListenerInvoker, ClassLibrary1")]
		void OnAdLoaded ();

		[global::Android.Runtime.Register ("onImpression", "(Lcom/yandex/mobile/ads/common/ImpressionData;)V", "GetOnImpression_Lcom_yandex_mobile_ads_common_ImpressionData_Handler:Com.Yandex.Mobile.Ads.Banner.IBannerAdEventListenerInvoker, ClassLibrary1")]
		void OnImpression (Com.Yandex.Mobile.Ads.Common.IImpressionData p0);

		/// <summary>
		/// OnLeftApplication and OnReturnedToApplication form a pair of argument-free callbacks
		/// around the user leaving the app.
		/// </summary>
		[global::Android.Runtime.Register ("onLeftApplication", "()V", "GetOnLeftApplicationHandler:Com.Yandex.Mobile.Ads.Banner.IBannerAdEventListenerInvoker, ClassLibrary1")]
		void OnLeftApplication ();

		[global::Android.Runtime.Register ("onReturnedToApplication", "()V", "GetOnReturnedToApplicationHandler:Com.Yandex.Mobile.Ads.Banner.IBannerAdEventListenerInvoker, ClassLibrary1")]
		void OnReturnedToApplication ();
	}
}
