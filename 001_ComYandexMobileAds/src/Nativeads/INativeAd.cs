/*
 * Declares the managed face of a Java native-ad interface. Each member's Register attribute ties
 * it to a Java method name and JNI signature, and names a handler getter on an invoker type that
 * the runtime uses to route calls across JNI. Callers can read the ad's assets, type and info
 * string, add or remove image-loading listeners, request image loading, bind the ad to a view
 * binder and set an event listener.
 */
using System;
using Android.Runtime;
using Com.Yandex.Mobile.Ads.Nativeads;
using Java.Interop;
namespace Com.Yandex.Mobile.Ads.Nativeads {
	/// <summary>
	/// The empty signature and the invoker type name tell the runtime which managed class wraps a
	/// Java object that implements this interface.
	/// </summary>
	[Register ("com/yandex/mobile/ads/nativeads/NativeAd", "", "Com.Yandex.Mobile.Ads.Nativeads.INativeAdInvoker")]
	public interface INativeAd : IJavaObject, IDisposable, IJavaPeerable {
	
		NativeAdAssets AdAssets {
			// "()L...;" means no arguments and a returned Java object of the named class, and the
			// text after the comma names the assembly that holds the invoker.
			[Register ("getAdAssets", "()Lcom/yandex/mobile/ads/nativeads/NativeAdAssets;", "GetGetAdAssetsHandler:Com.Yandex.Mobile.Ads.Nativeads.INativeAdInvoker, ClassLibrary1")] get;
		}
		NativeAdType AdType {
			[Register ("getAdType", "()Lcom/yandex/mobile/ads/nativeads/NativeAdType;", "GetGetAdTypeHandler:Com.Yandex.Mobile.Ads.Nativeads.INativeAdInvoker, ClassLibrary1")] get;
		}
		string Info {
			[Register ("getInfo", "()Ljava/lang/String;", "GetGetInfoHandler:Com.Yandex.Mobile.Ads.Nativeads.INativeAdInvoker, ClassLibrary1")] get;
		}
		/// <summary>
		/// A trailing "V" in the signature means the Java method returns void, and the one
		/// parameter is a Java listener object.
		/// </summary>
		[Register ("addImageLoadingListener", "(Lcom/yandex/mobile/ads/nativeads/NativeAdImageLoadingListener;)V", "GetAddImageLoadingListener_Lcom_yandex_mobile_ads_nativeads_NativeAdImageLoadingListener_Handler:Com.Yandex.Mobile.Ads.Nativeads.INativeAdInvoker, ClassLibrary1")]
		void AddImageLoadingListener (global::Com.Yandex.Mobile.Ads.Nativeads.INativeAdImageLoadingListener p0);
		[Register ("bindNativeAd", "(Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder;)V", "GetBindNativeAd_Lcom_yandex_mobile_ads_nativeads_NativeAdViewBinder_Handler:Com.Yandex.Mobile.Ads.Nativeads.INativeAdInvoker, ClassLibrary1")]
		void BindNativeAd (global::Com.Yandex.Mobile.Ads.Nativeads.NativeAdViewBinder p0);
		[Register ("loadImages", "()V", "GetLoadImagesHandler:Com.Yandex.Mobile.Ads.Nativeads.INativeAdInvoker, ClassLibrary1")]
		void LoadImages ();
		/// <summary>
		/// Uses the same JNI parameter type as AddImageLoadingListener, so it takes the same kind
		/// of listener object.
		/// </summary>
		[Register ("removeImageLoadingListener", "(Lcom/yandex/mobile/ads/nativeads/NativeAdImageLoadingListener;)V", "GetRemoveImageLoadingListener_Lcom_yandex_mobile_ads_nativeads_NativeAdImageLoadingListener_Handler:Com.Yandex.Mobile.Ads.Nativeads.INativeAdInvoker, ClassLibrary1")]
		void RemoveImageLoadingListener (global::Com.Yandex.Mobile.Ads.Nativeads.INativeAdImageLoadingListener p0);
		[Register ("setNativeAdEventListener", "(Lcom/yandex/mobile/ads/nativeads/NativeAdEventListener;)V", "GetSetNativeAdEventListener_Lcom_yandex_mobile_ads_nativeads_NativeAdEventListener_Handler:Com.Yandex.Mobile.Ads.Nativeads.INativeAdInvoker, ClassLibrary1")]
		void SetNativeAdEventListener (global::Com.Yandex.Mobile.Ads.Nativeads.INativeAdEventListener p0);
	}
}
