/*
 * Declares the single Java callback that runs when initialization completes.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Mobile.Ads.Common {
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/common/InitializationListener", "", "Com.Yandex.Mobile.Ads.Common.IInitializationListenerInvoker")]
	public interface IInitializationListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// No argument is passed, so this reports only that initialization finished, with no result
		/// or error details.
		/// </summary>
		[global::Android.Runtime.Register ("onInitializationCompleted", "()V", "GetOnInitializationCompletedHandler:Com.Yandex.Mobile.Ads.Common.IInitializationListenerInvoker, ClassLibrary1")]
		void OnInitializationCompleted ();
	}
}
