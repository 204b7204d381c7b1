/*
 * Keeps a pool of Yandex native ads in Statics.YandexNativeAds, each paired with a flag that turns
 * true once the ad has been shown, and binds them into ad rows. When the SDK finishes
 * initializing, YandexAdsInitializationListener runs RequestYandexAds on a background task. That
 * method starts a bulk load of three ads and a separate single-ad load. Bulk results replace the
 * whole pool and can redraw the current tab's first ad place, while a single result is appended.
 * PopulateYandexAdView binds the first unshown ad into the row; when none is left it collapses the
 * row and starts a fresh request.
 */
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

namespace RutorWidget.Ads;

public static class YandexAdsFetcher
{
	/// <summary>
	/// Binds the ad picked by YandexAdToShow into the row's Yandex layout (EmptyItemAd) and marks it
	/// shown. With no ad to show, the row collapses to zero height like the AdMob one. The small form
	/// hides the media.
	/// </summary>
	public static void PopulateYandexAdView(Activity activity, View view, bool needSmall)
	{
		try
		{
			if (view == null) return;
			YandexAdToShow(view);
			// YandexAdToShow has just refreshed this index. Because the bound ad is marked shown
			// below, the next call moves on to the following unshown ad.
			var index = Statics.YandexAdToShowIndex;
			var layoutParams = view.LayoutParameters as ViewGroup.MarginLayoutParams;
			// When no ad is left, the row collapses. The refill started by YandexAdToShow passes
			// needToUpdateView false, so the row stays collapsed until the adapter binds it again.
			if (index == -1)
			{
				view.Visibility = ViewStates.Gone;
				if (layoutParams != null)
				{
					layoutParams.Height = 0;
					layoutParams.SetMargins(0, 0, 0, 0);
					view.LayoutParameters = layoutParams;
				}

				return;
			}

			view.Visibility = ViewStates.Visible;
			if (layoutParams != null)
			{
				layoutParams.Height = ViewGroup.LayoutParams.WrapContent;
				var metrics = activity.Resources?.DisplayMetrics;
				if (metrics != null)
					layoutParams.SetMargins(0, 0, 0, Convert.ToInt32(5 * (int)metrics.DensityDpi / 160f));
				view.LayoutParameters = layoutParams;
			}

			var ad = Statics.YandexNativeAds![index].Value;
			var media = (MediaView)view.FindViewById(Resource.Id.yandex_media)!;
			// The small form differs only by hiding the media view; every other view is bound in
			// both forms.
			media.Visibility = needSmall ? ViewStates.Gone : ViewStates.Visible;
			// The setters are called one by one: each returns the same builder.
			var builder = new NativeAdViewBinder.Builder((NativeAdView)view);
			builder.SetAgeView((TextView)view.FindViewById(Resource.Id.yandex_age)!);
			builder.SetBodyView((TextView)view.FindViewById(Resource.Id.yandex_body)!);
			builder.SetCallToActionView((TextView)view.FindViewById(Resource.Id.yandex_call_to_action)!);
			builder.SetDomainView((TextView)view.FindViewById(Resource.Id.yandex_domain)!);
			builder.SetFaviconView((ImageView)view.FindViewById(Resource.Id.yandex_favicon)!);
			builder.SetFeedbackView((ImageView)view.FindViewById(Resource.Id.yandex_feedback)!);
			builder.SetIconView((ImageView)view.FindViewById(Resource.Id.yandex_icon)!);
			builder.SetMediaView(media);
			builder.SetPriceView((TextView)view.FindViewById(Resource.Id.yandex_price)!);
			builder.SetReviewCountView((TextView)view.FindViewById(Resource.Id.yandex_review_count)!);
			builder.SetSponsoredView((TextView)view.FindViewById(Resource.Id.yandex_sponsored)!);
			builder.SetTitleView((TextView)view.FindViewById(Resource.Id.yandex_title)!);
			builder.SetWarningView((TextView)view.FindViewById(Resource.Id.yandex_warning)!);
			ad.BindNativeAd(builder.Build());
			// Writes the entry back with a true key so YandexAdToShow skips it next time.
			Statics.YandexNativeAds[index] = new KeyValuePair<bool, INativeAd>(true, ad);
		}
		catch (Exception e)
		{
			Statics.Log($"ERROR on YandexAdsFetcher - PopulateYandexAdView -> {e}", true);
		}
	}

	/// <summary>
	/// Sets the index to the first ad still flagged false, or -1 when the pool is empty or fully
	/// shown; in the -1 case it starts a new request in the background.
	/// </summary>
	private static void YandexAdToShow(View view)
	{
		try
		{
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
	/// Runs two independent loads. The bulk listener clears the pool before adding its ads, so a
	/// single ad that arrives before the bulk batch is dropped, while one that arrives after is
	/// appended to the new batch.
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
		var singleAdConfiguration = new NativeAdRequestConfiguration.Builder("YOUR_YANDEX_SINGLE_AD_UNIT_ID").Build();
		NativeAdLoader singleLoader = new NativeAdLoader(Android.App.Application.Context);
		singleLoader.SetNativeAdLoadListener(new NativeLoaderListener());
		singleLoader.LoadAd(singleAdConfiguration);
	}

	public void OnInitializationCompleted()
	{
		try
		{
			// Passes needToUpdateView true so the first batch redraws the visible ad row as soon
			// as it lands.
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
	/// <summary>
	/// Failures are ignored, so the pool stays as it was.
	/// </summary>
	public void OnAdFailedToLoad(AdRequestError? p0)
	{
	}

	public void OnAdLoaded(INativeAd? p0)
	{
		// The single ad is added unshown, behind any ads already in the pool.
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
		// Clearing the pool first means a new batch also drops every shown flag, so all of its ads
		// become available to PopulateYandexAdView.
		Statics.YandexNativeAds!.Clear();
		foreach (var ad in p0!)
		{
			Statics.YandexNativeAds.Add(new KeyValuePair<bool, INativeAd>(false, ad));
		}

		// Only the request made at initialization redraws the row; refills leave that to the next
		// bind.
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
