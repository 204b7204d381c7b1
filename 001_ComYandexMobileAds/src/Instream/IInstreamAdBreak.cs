/*
 * Wraps one Java InstreamAdBreak, exposing its position and its type through two read-only
 * getters.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Mobile.Ads.Instream {
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/instream/InstreamAdBreak", "", "Com.Yandex.Mobile.Ads.Instream.IInstreamAdBreakInvoker")]
	public interface IInstreamAdBreak : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// Returns the Java InstreamAdBreakPosition object for this break, bound as the
		/// InstreamAdBreakPosition type.
		/// </summary>
		global::Com.Yandex.Mobile.Ads.Instream.InstreamAdBreakPosition AdBreakPosition {
			[global::Android.Runtime.Register ("getAdBreakPosition", "()Lcom/yandex/mobile/ads/instream/InstreamAdBreakPosition;", "GetGetAdBreakPositionHandler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdBreakInvoker, ClassLibrary1")]
			get;
		}

		/// <summary>
		/// The type is returned as a raw string, and no set of allowed values is defined here.
		/// </summary>
		string Type {
			[global::Android.Runtime.Register ("getType", "()Ljava/lang/String;", "GetGetTypeHandler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdBreakInvoker, ClassLibrary1")]
			get;
		}
	}
}
