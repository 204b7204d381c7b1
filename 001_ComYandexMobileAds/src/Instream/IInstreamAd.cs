/*
 * Wraps the Java InstreamAd object, whose only member exposes its ad breaks as a .NET list.
 */
using System;
using Android.Runtime;
using System.Collections.Generic;
using Java.Interop;

namespace Com.Yandex.Mobile.Ads.Instream {
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/instream/InstreamAd", "", "Com.Yandex.Mobile.Ads.Instream.IInstreamAdInvoker")]
	public interface IInstreamAd : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// Java getAdBreaks returns a java.util.List, which the binding presents as an IList of
		/// IInstreamAdBreak wrappers.
		/// </summary>
		global::System.Collections.Generic.IList<global::Com.Yandex.Mobile.Ads.Instream.IInstreamAdBreak> AdBreaks {
			[global::Android.Runtime.Register ("getAdBreaks", "()Ljava/util/List;", "GetGetAdBreaksHandler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdInvoker, ClassLibrary1")]
			get;
		}
	}
}
