using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Yandex.Mobile.Ads.Common;
using Com.Yandex.Mobile.Ads.Instream;
using Com.Yandex.Mobile.Ads.Nativeads;
using RutorWidget.Adapters;
using Display = Android.Views.Display;
using Math = Android.Icu.Lang.UCharacter;

namespace RutorWidget.Ads;

public static class YandexAdsFetcher
{
	private static void YandexAdToShow(View view)
	{
		try
		{
			// Picks the first ad not yet marked as shown. If all have been used, a fresh batch is
			// requested without refreshing the view.
			Statics.YandexAdToShowIndex =
				Statics.YandexNativeAds!.FindIndex(x => !x.Key);
			if (Statics.YandexAdToShowIndex == -1)
				Task.Run(() => YandexAdsInitializationListener.RequestYandexAds(view, false));
		}
		catch (Exception)
		{
			// ignored
		}
	}
}

public class YandexAdsInitializationListener : Java.Lang.Object, IInitializationListener
{
	private readonly View? _view;

	public YandexAdsInitializationListener(View? view = null)
	{
		_view = view;
	}
	
	/// <summary>
	/// Sends a bulk request for 3 ads and a separate single-ad request. Both add to
	/// Statics.YandexNativeAds with the shown flag false.
	/// </summary>
	public static void RequestYandexAds(View? view, bool needToUpdateView)
	{
		// multiple loader
		var loader = new NativeBulkAdLoader(Android.App.Application.Context);
		loader.SetNativeBulkAdLoadListener(
			new NativeBulkLoaderListener(view, needToUpdateView));
		var adConfiguration = new NativeAdRequestConfiguration.Builder("YOUR_YANDEX_BULK_AD_UNIT_ID").Build();
		loader.LoadAds(adConfiguration, 3);
		
		// one ad only
		var adConfiguration2 = new NativeAdRequestConfiguration.Builder("YOUR_YANDEX_SINGLE_AD_UNIT_ID").Build();
		NativeAdLoader loader2 = new NativeAdLoader(Android.App.Application.Context);
		loader2.SetNativeAdLoadListener(new NativeLoaderListener());
		loader2.LoadAd(adConfiguration2);
	}

	public void OnInitializationCompleted()
	{
		try
		{
			Task.Run(() => RequestYandexAds(_view, true));
		}
		catch (Exception e)
		{
			Statics.Log("Error on YandexAdsInitializationListener - OnInitializationCompleted ->" + e.Message, true);
		}
	}
}

public class NativeLoaderListener : Java.Lang.Object, INativeAdLoadListener
{
	public void OnAdFailedToLoad(AdRequestError? p0)
	{
	}

	public void OnAdLoaded(INativeAd? p0)
	{
		// Appended without clearing, so this ad stays when the bulk listener later clears the list
		// only if it arrives after that clear.
		Statics.YandexNativeAds!.Add(new KeyValuePair<bool, INativeAd>(false, p0!));
	}
}

public class NativeBulkLoaderListener(View? view, bool needToUpdateView)
	: Java.Lang.Object, INativeBulkAdLoadListener
{
	private readonly View? _view = view;
	private bool _needToUpdateView = needToUpdateView;

	public void OnAdsFailedToLoad(AdRequestError? p0)
	{
		
	}

	public void OnAdsLoaded(IList<INativeAd>? p0)
	{
		// Each bulk result replaces the whole list, including any single ad added before it.
		Statics.YandexNativeAds!.Clear();
		foreach (var ad in p0!)
		{
			Statics.YandexNativeAds.Add(new KeyValuePair<bool, INativeAd>(false, ad));
		}

		// Only the initial load refreshes the ad row; refills from YandexAdToShow pass false.
		if (_needToUpdateView)
		{
			try
			{
				Statics.Tabs![Act.ActClass.ViewPager.CurrentItem]?.MRecyclerView.GetAdapter()
					?.NotifyItemChanged(Statics.AdPlace![0]);
			}
			catch (Exception)
			{
				// ignored
			}
		}
	}
}
