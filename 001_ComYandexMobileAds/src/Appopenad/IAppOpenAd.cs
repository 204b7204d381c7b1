/*
 * Exposes the Java AppOpenAd object to C#. Each Register attribute binds a member to its Java
 * method name and JNI signature, and names IAppOpenAdInvoker as the type that forwards the calls.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Android.App;

namespace Com.Yandex.Mobile.Ads.Appopenad {
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/appopenad/AppOpenAd", "", "Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdInvoker")]
	public interface IAppOpenAd : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// The listener passed here receives the callbacks declared in IAppOpenAdEventListener.
		/// </summary>
		[global::Android.Runtime.Register ("setAdEventListener", "(Lcom/yandex/mobile/ads/appopenad/AppOpenAdEventListener;)V", "GetSetAdEventListener_Lcom_yandex_mobile_ads_appopenad_AppOpenAdEventListener_Handler:Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdInvoker, ClassLibrary1")]
		void SetAdEventListener (Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdEventListener p0);

		/// <summary>
		/// Takes the Activity that hosts the ad. The signature ends in V, so nothing is returned
		/// and results are not reported through this call.
		/// </summary>
		[global::Android.Runtime.Register ("show", "(Landroid/app/Activity;)V", "GetShow_Landroid_app_Activity_Handler:Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdInvoker, ClassLibrary1")]
		void Show (global::Android.App.Activity p0);
	}
}
