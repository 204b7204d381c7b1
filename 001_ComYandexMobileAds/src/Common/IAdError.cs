/*
 * Wraps the Java AdError object for C#. Its getDescription() getter is exposed as the read-only
 * Description property.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Mobile.Ads.Common {
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/common/AdError", "", "Com.Yandex.Mobile.Ads.Common.IAdErrorInvoker")]
	public interface IAdError : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// The Java String result is marshalled to a .NET string.
		/// </summary>
		string Description {
			[global::Android.Runtime.Register ("getDescription", "()Ljava/lang/String;", "GetGetDescriptionHandler:Com.Yandex.Mobile.Ads.Common.IAdErrorInvoker, ClassLibrary1")]
			get;
		}
	}
}
