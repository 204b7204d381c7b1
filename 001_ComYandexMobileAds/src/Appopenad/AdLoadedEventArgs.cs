/*
 * Carries the loaded IAppOpenAd to .NET event handlers. The value is fixed at construction and
 * exposed read-only as P0.
 */
using Android.Runtime;
using System;

namespace Com.Yandex.Mobile.Ads.Appopenad {
	public class AdLoadedEventArgs : global::System.EventArgs {

		private IAppOpenAd p0;
	
		public AdLoadedEventArgs (Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAd p0)
		{
			this.p0 = p0;
		}
	
		public Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAd P0 {
			get {
				return p0;
			}
		}
	}
}
