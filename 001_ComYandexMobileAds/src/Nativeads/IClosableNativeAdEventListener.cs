/*
 * Extends the native ad event listener with one extra callback that asks for the native ad to be
 * closed.
 */
using Android.Runtime;
using Java.Interop;
using Com.Yandex.Mobile.Ads.Common;
using Com.Yandex.Mobile.Ads.Nativeads;

namespace Com.Yandex.Mobile.Ads.Nativeads {
	/// <summary>
	/// Derives from INativeAdEventListener, so an implementation must also provide every callback
	/// of that base interface.
	/// </summary>
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/nativeads/ClosableNativeAdEventListener", "", "Com.Yandex.Mobile.Ads.Nativeads.IClosableNativeAdEventListenerInvoker")]
	public interface IClosableNativeAdEventListener : global::Com.Yandex.Mobile.Ads.Nativeads.INativeAdEventListener {

		/// <summary>
		/// Takes no arguments and returns nothing, and it is the only member this interface adds.
		/// </summary>
		[global::Android.Runtime.Register ("closeNativeAd", "()V", "GetCloseNativeAdHandler:Com.Yandex.Mobile.Ads.Nativeads.IClosableNativeAdEventListenerInvoker, ClassLibrary1")]
		void CloseNativeAd ();
	}
}
