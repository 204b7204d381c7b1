/*
 * Wraps the Java MediatedBidderTokenLoader, which a mediation adapter implements to produce a
 * bidder token. Its single method reports the result asynchronously through the supplied listener
 * instead of returning a value.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Mobile.Ads.Mediation.Base {
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/mediation/base/MediatedBidderTokenLoader", "", "Com.Yandex.Mobile.Ads.Mediation.Base.IMediatedBidderTokenLoaderInvoker")]
	public interface IMediatedBidderTokenLoader : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// The Java java.util.Map parameter is exposed as an IDictionary of strings. The signature
		/// ends in V, so the token reaches the caller only through p2.
		/// </summary>
		[global::Android.Runtime.Register ("loadBidderToken", "(Landroid/content/Context;Ljava/util/Map;Lcom/yandex/mobile/ads/mediation/base/MediatedBidderTokenLoadListener;)V", "GetLoadBidderToken_Landroid_content_Context_Ljava_util_Map_Lcom_yandex_mobile_ads_mediation_base_MediatedBidderTokenLoadListener_Handler:Com.Yandex.Mobile.Ads.Mediation.Base.IMediatedBidderTokenLoaderInvoker, ClassLibrary1")]
		void LoadBidderToken (global::Android.Content.Context p0, global::System.Collections.Generic.IDictionary<string, string> p1, global::Com.Yandex.Mobile.Ads.Mediation.Base.IMediatedBidderTokenLoadListener p2);
	}
}
