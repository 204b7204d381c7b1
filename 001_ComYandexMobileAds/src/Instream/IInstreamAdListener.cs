/*
 * Declares the Java callbacks for a whole instream ad, reporting when it is prepared, when it
 * completes, or an error. Two callbacks take no arguments, and OnError carries a string.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Mobile.Ads.Instream {
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/instream/InstreamAdListener", "", "Com.Yandex.Mobile.Ads.Instream.IInstreamAdListenerInvoker")]
	public interface IInstreamAdListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// The error is delivered as a Java String marshalled to a .NET string, with no structured
		/// error object.
		/// </summary>
		[global::Android.Runtime.Register ("onError", "(Ljava/lang/String;)V", "GetOnError_Ljava_lang_String_Handler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdListenerInvoker, ClassLibrary1")]
		void OnError (string p0);

		[global::Android.Runtime.Register ("onInstreamAdCompleted", "()V", "GetOnInstreamAdCompletedHandler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdListenerInvoker, ClassLibrary1")]
		void OnInstreamAdCompleted ();

		[global::Android.Runtime.Register ("onInstreamAdPrepared", "()V", "GetOnInstreamAdPreparedHandler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdListenerInvoker, ClassLibrary1")]
		void OnInstreamAdPrepared ();
	}
}
