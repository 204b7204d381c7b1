/*
 * Declares the Java callbacks a content video player uses to report that it has prepared, paused,
 * resumed, completed or hit an error. None of the five methods takes an argument.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Mobile.Ads.Instream.Player.Content {
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/instream/player/content/VideoPlayerListener", "", "Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerListenerInvoker")]
	public interface IVideoPlayerListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		[global::Android.Runtime.Register ("onVideoCompleted", "()V", "GetOnVideoCompletedHandler:Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerListenerInvoker, ClassLibrary1")]
		void OnVideoCompleted ();

		/// <summary>
		/// The signature is ()V, so an error is signalled without any description or code.
		/// </summary>
		[global::Android.Runtime.Register ("onVideoError", "()V", "GetOnVideoErrorHandler:Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerListenerInvoker, ClassLibrary1")]
		void OnVideoError ();

		[global::Android.Runtime.Register ("onVideoPaused", "()V", "GetOnVideoPausedHandler:Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerListenerInvoker, ClassLibrary1")]
		void OnVideoPaused ();

		[global::Android.Runtime.Register ("onVideoPrepared", "()V", "GetOnVideoPreparedHandler:Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerListenerInvoker, ClassLibrary1")]
		void OnVideoPrepared ();

		/// <summary>
		/// Paired with OnVideoPaused, and likewise carrying no position or other data.
		/// </summary>
		[global::Android.Runtime.Register ("onVideoResumed", "()V", "GetOnVideoResumedHandler:Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerListenerInvoker, ClassLibrary1")]
		void OnVideoResumed ();
	}
}
