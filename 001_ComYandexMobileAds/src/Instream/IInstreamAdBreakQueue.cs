/*
 * Wraps a generic Java InstreamAdBreakQueue for C#, exposing its element count and a Poll method.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Mobile.Ads.Instream {
	/// <summary>
	/// Records that the Java type has one type parameter, T. The C# interface is not generic, so
	/// elements are typed only as Java.Lang.Object.
	/// </summary>
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/instream/InstreamAdBreakQueue", "", "Com.Yandex.Mobile.Ads.Instream.IInstreamAdBreakQueueInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public interface IInstreamAdBreakQueue : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		int Count {
			[global::Android.Runtime.Register ("getCount", "()I", "GetGetCountHandler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdBreakQueueInvoker, ClassLibrary1")]
			get;
		}

		// The erased Java signature returns Object, so callers must cast the result to the
		// expected wrapper type themselves.
		[global::Android.Runtime.Register ("poll", "()Ljava/lang/Object;", "GetPollHandler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdBreakQueueInvoker, ClassLibrary1")]
		global::Java.Lang.Object Poll ();
	}
}
