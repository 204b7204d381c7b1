/*
 * Carries the AdRequestError from a failed app-open ad load to .NET event handlers. The value is
 * set once by the constructor and read through P0.
 */
using Android.Runtime;
using System;
using Com.Yandex.Mobile.Ads.Common;

namespace Com.Yandex.Mobile.Ads.Appopenad {
	public class AdFailedToLoadEventArgs : global::System.EventArgs {

		private AdRequestError p0;
	
		public AdFailedToLoadEventArgs (Com.Yandex.Mobile.Ads.Common.AdRequestError p0)
		{
			this.p0 = p0;
		}
	
		public Com.Yandex.Mobile.Ads.Common.AdRequestError P0 {
			get {
				return p0;
			}
		}
	}
}
