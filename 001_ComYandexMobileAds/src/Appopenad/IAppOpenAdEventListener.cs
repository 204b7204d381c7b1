/*
 * Declares the Java callback interface that an app-open ad calls as it is shown, clicked,
 * dismissed or fails to present. An implementation is handed to IAppOpenAd.SetAdEventListener.
 * Three callbacks carry no data. OnAdFailedToPresent and OnImpression carry Java objects wrapped
 * as IAdError and IImpressionData.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Android.App;

namespace Com.Yandex.Mobile.Ads.Appopenad {
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/appopenad/AppOpenAdEventListener", "", "Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdEventListenerInvoker")]
	public interface IAppOpenAdEventListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		[global::Android.Runtime.Register ("onAdClicked", "()V", "GetOnAdClickedHandler:Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdEventListenerInvoker, ClassLibrary1")]
		void OnAdClicked ();

		[global::Android.Runtime.Register ("onAdDismissed", "()V", "GetOnAdDismissedHandler:Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdEventListenerInvoker, ClassLibrary1")]
		void OnAdDismissed ();

		/// <summary>
		/// The Java parameter is the AdError type, which C# sees through the IAdError interface.
		/// Its Description property holds the failure text.
		/// </summary>
		[global::Android.Runtime.Register ("onAdFailedToPresent", "(Lcom/yandex/mobile/ads/common/AdError;)V", "GetOnAdFailedToPresent_Lcom_yandex_mobile_ads_common_AdError_Handler:Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdEventListenerInvoker, ClassLibrary1")]
		void OnAdFailedToPresent (Com.Yandex.Mobile.Ads.Common.IAdError p0);

		[global::Android.Runtime.Register ("onAdShown", "()V", "GetOnAdShownHandler:Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdEventListenerInvoker, ClassLibrary1")]
		void OnAdShown ();

		/// <summary>
		/// The ImpressionData argument exposes its payload only as the string RawData.
		/// </summary>
		[global::Android.Runtime.Register ("onImpression", "(Lcom/yandex/mobile/ads/common/ImpressionData;)V", "GetOnImpression_Lcom_yandex_mobile_ads_common_ImpressionData_Handler:Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdEventListenerInvoker, ClassLibrary1")]
		void OnImpression (Com.Yandex.Mobile.Ads.Common.IImpressionData p0);
	}
}
