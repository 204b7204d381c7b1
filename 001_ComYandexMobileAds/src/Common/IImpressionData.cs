/*
 * Wraps the Java ImpressionData object, exposing its getRawData() getter as the read-only RawData
 * property.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Mobile.Ads.Common {
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/common/ImpressionData", "", "Com.Yandex.Mobile.Ads.Common.IImpressionDataInvoker")]
	public interface IImpressionData : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// The payload is passed through as a plain string, and its content is not interpreted
		/// here.
		/// </summary>
		string RawData {
			[global::Android.Runtime.Register ("getRawData", "()Ljava/lang/String;", "GetGetRawDataHandler:Com.Yandex.Mobile.Ads.Common.IImpressionDataInvoker, ClassLibrary1")]
			get;
		}
	}
}
