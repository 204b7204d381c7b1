/*
 * Declares the Java callbacks that follow one ad break through preparation, start, completion or
 * error. Three callbacks take no arguments. OnInstreamAdBreakError is the only one that carries
 * data.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Mobile.Ads.Instream {
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/instream/InstreamAdBreakEventListener", "", "Com.Yandex.Mobile.Ads.Instream.IInstreamAdBreakEventListenerInvoker")]
	public interface IInstreamAdBreakEventListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		[global::Android.Runtime.Register ("onInstreamAdBreakCompleted", "()V", "GetOnInstreamAdBreakCompletedHandler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdBreakEventListenerInvoker, ClassLibrary1")]
		void OnInstreamAdBreakCompleted ();

		/// <summary>
		/// The error detail arrives as a Java String rather than as an error object such as
		/// IAdError.
		/// </summary>
		[global::Android.Runtime.Register ("onInstreamAdBreakError", "(Ljava/lang/String;)V", "GetOnInstreamAdBreakError_Ljava_lang_String_Handler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdBreakEventListenerInvoker, ClassLibrary1")]
		void OnInstreamAdBreakError (string p0);

		/// <summary>
		/// Takes no arguments and reports only that the break has reached the prepared state.
		/// </summary>
		[global::Android.Runtime.Register ("onInstreamAdBreakPrepared", "()V", "GetOnInstreamAdBreakPreparedHandler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdBreakEventListenerInvoker, ClassLibrary1")]
		void OnInstreamAdBreakPrepared ();

		[global::Android.Runtime.Register ("onInstreamAdBreakStarted", "()V", "GetOnInstreamAdBreakStartedHandler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdBreakEventListenerInvoker, ClassLibrary1")]
		void OnInstreamAdBreakStarted ();
	}
}
