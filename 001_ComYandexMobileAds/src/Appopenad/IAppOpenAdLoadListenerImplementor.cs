/*
 * Adapts the Java load-listener callbacks to .NET events. The Java side calls OnAdFailedToLoad or
 * OnAdLoaded. Each one wraps its argument in the matching EventArgs object and invokes the
 * corresponding handler field, passing the stored sender. __IsEmpty reports when neither handler
 * is attached.
 */
using System;
using Android.Runtime;

namespace Com.Yandex.Mobile.Ads.Appopenad {
	[global::Android.Runtime.Register ("mono/com/yandex/mobile/ads/appopenad/AppOpenAdLoadListenerImplementor")]
	internal sealed class IAppOpenAdLoadListenerImplementor : global::Java.Lang.Object, global::Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdLoadListener {
		/// <summary>
		/// The object supplied by the constructor's caller, passed as the sender to every handler
		/// invocation.
		/// </summary>
		object sender;

		public IAppOpenAdLoadListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/yandex/mobile/ads/appopenad/AppOpenAdLoadListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			// Completes creation of the Java peer that StartCreateInstance began in the base
			// constructor call. This must run before the instance is used from Java.
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public global::System.EventHandler<Com.Yandex.Mobile.Ads.Appopenad.AdFailedToLoadEventArgs> OnAdFailedToLoadHandler;

		public void OnAdFailedToLoad (Com.Yandex.Mobile.Ads.Common.AdRequestError p0)
		{
			// The delegate is copied first so that removing a handler between the null check and
			// the call cannot cause a null invocation. With no handler attached, the callback is
			// silently dropped.
			var __h = OnAdFailedToLoadHandler;
			if (__h != null)
				__h (sender, new Com.Yandex.Mobile.Ads.Appopenad.AdFailedToLoadEventArgs (p0));
		}

		public global::System.EventHandler<Com.Yandex.Mobile.Ads.Appopenad.AdLoadedEventArgs> OnAdLoadedHandler;

		public void OnAdLoaded (Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAd p0)
		{
			// Same pattern as the failure path. The loaded ad is wrapped in AdLoadedEventArgs, or
			// ignored when no handler is attached.
			var __h = OnAdLoadedHandler;
			if (__h != null)
				__h (sender, new Com.Yandex.Mobile.Ads.Appopenad.AdLoadedEventArgs (p0));
		}

		/// <summary>
		/// Returns true only when both handler fields are null. A single attached handler, of
		/// either kind, makes it false.
		/// </summary>
		internal static bool __IsEmpty (Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdLoadListenerImplementor value)
		{
			return value.OnAdFailedToLoadHandler == null && value.OnAdLoadedHandler == null;
		}
	}
}
