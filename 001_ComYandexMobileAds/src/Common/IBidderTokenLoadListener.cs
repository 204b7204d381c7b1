/*
 * Declares the Java callback that reports the result of a bidder token request. Each of the two
 * methods receives a single Java String marshalled to a .NET string.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Mobile.Ads.Common {
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/common/BidderTokenLoadListener", "", "Com.Yandex.Mobile.Ads.Common.IBidderTokenLoadListenerInvoker")]
	public interface IBidderTokenLoadListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		[global::Android.Runtime.Register ("onBidderTokenFailedToLoad", "(Ljava/lang/String;)V", "GetOnBidderTokenFailedToLoad_Ljava_lang_String_Handler:Com.Yandex.Mobile.Ads.Common.IBidderTokenLoadListenerInvoker, ClassLibrary1")]
		void OnBidderTokenFailedToLoad (string p0);

		/// <summary>
		/// The signature is the same as the failure callback's, so success and failure are told
		/// apart only by which method is called.
		/// </summary>
		[global::Android.Runtime.Register ("onBidderTokenLoaded", "(Ljava/lang/String;)V", "GetOnBidderTokenLoaded_Ljava_lang_String_Handler:Com.Yandex.Mobile.Ads.Common.IBidderTokenLoadListenerInvoker, ClassLibrary1")]
		void OnBidderTokenLoaded (string p0);
	}
}
