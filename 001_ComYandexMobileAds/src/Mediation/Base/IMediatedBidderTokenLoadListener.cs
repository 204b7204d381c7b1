/*
 * Declares the Java callback through which a mediated network reports its bidder token. Its two
 * methods mirror IBidderTokenLoadListener but are bound to a separate Java type in the mediation
 * base package.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Mobile.Ads.Mediation.Base {
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/mediation/base/MediatedBidderTokenLoadListener", "", "Com.Yandex.Mobile.Ads.Mediation.Base.IMediatedBidderTokenLoadListenerInvoker")]
	public interface IMediatedBidderTokenLoadListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// The failure is reported as a single Java String marshalled to a .NET string.
		/// </summary>
		[global::Android.Runtime.Register ("onBidderTokenFailedToLoad", "(Ljava/lang/String;)V", "GetOnBidderTokenFailedToLoad_Ljava_lang_String_Handler:Com.Yandex.Mobile.Ads.Mediation.Base.IMediatedBidderTokenLoadListenerInvoker, ClassLibrary1")]
		void OnBidderTokenFailedToLoad (string p0);

		/// <summary>
		/// The token is delivered as a string. Success and failure share the same signature and are
		/// distinguished only by which method is called.
		/// </summary>
		[global::Android.Runtime.Register ("onBidderTokenLoaded", "(Ljava/lang/String;)V", "GetOnBidderTokenLoaded_Ljava_lang_String_Handler:Com.Yandex.Mobile.Ads.Mediation.Base.IMediatedBidderTokenLoadListenerInvoker, ClassLibrary1")]
		void OnBidderTokenLoaded (string p0);
	}
}
