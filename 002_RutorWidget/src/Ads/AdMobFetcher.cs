/*
 * Loads AdMob native ads in the background and binds them into ad rows of the release lists.
 * Creating an AdMobFetcher starts SetupAds on a thread-pool task, which builds an AdLoader and
 * asks for three ads. NativeListener appends each delivered ad to Statics.NativeAds with its key
 * set to false, meaning not yet shown. AdListenerMy asks the visible tab's adapter to redraw the
 * first ad place so a collapsed row can pick the ad up. PopulateAdView, called for each ad row,
 * collapses the row while no ads exist; otherwise it fixes Statics.AdToShowIndex once and binds
 * that ad through the instance kept in Statics.Ad. InitializationCompleteListener creates that
 * instance only after the SDK reports initialization complete.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Gms.Ads;
using Android.Gms.Ads.AdManager;
using Android.Gms.Ads.Initialization;
using Android.Gms.Ads.NativeAd;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Button = Android.Widget.Button;
using ViewGroup = Android.Views.ViewGroup;

namespace RutorWidget.Ads
{
	public class AdMobFetcher
	{
		/// <summary>
		/// AdLoader and Request are assigned by SetupAds on a background task, so they stay null
		/// until it has run, and also if it throws.
		/// </summary>
		public AdLoader? AdLoader;
		public AdRequest? Request;

		public AdMobFetcher()
		{
			// The constructor does not wait for loading; failures inside SetupAds are logged there
			// and never reach the caller.
			Task.Run(SetupAds);
		}

		/// <summary>
		/// needSmallAd chooses between the sm_ layout ids and the full ones. Any exception is
		/// logged and the row is left as it was.
		/// </summary>
		public static void PopulateAdView(Android.Content.Context context, Adapters.ViewHolderForRecycleView holder,
			bool needSmallAd)
		{
			try
			{
				if (holder.RelLay == null) return;
				// With no ads loaded, the row is hidden and given zero height and margins so it
				// takes no space in the list. A later redraw of that position binds it once ads
				// arrive.
				if (Statics.NativeAds!.Count == 0)
				{
					holder.RelLay.Visibility = ViewStates.Gone;
					if (holder.RelLay.LayoutParameters != null)
					{
						// Bottom margins can only be set on MarginLayoutParams; a parent with
						// another params type makes this cast throw, which the catch below logs.
						var layoutParams = (ViewGroup.MarginLayoutParams)holder.RelLay.LayoutParameters;
						layoutParams.Height = 0;
						layoutParams.SetMargins(0, 0, 0, 0);
						holder.RelLay.LayoutParameters = layoutParams;
					}

					return;
				}

				holder.RelLay.Visibility = ViewStates.Visible;
				if (holder.RelLay.LayoutParameters != null)
				{
					var layoutParams = (ViewGroup.MarginLayoutParams)holder.RelLay.LayoutParameters;
					layoutParams.Height = ViewGroup.LayoutParams.WrapContent;
					if (context.Resources != null && context.Resources.DisplayMetrics != null)
					{
						// Converts 5 dp to pixels, since DensityDpi / 160 is the dp scale. At 480
						// dpi this gives 5 * 480 / 160 = 15 px, and at 160 dpi it gives 5 px.
						var margin = Convert.ToInt32(5 * (int)context.Resources.DisplayMetrics.DensityDpi / 160f);
						layoutParams.SetMargins(0, 0, 0, margin);
					}

					holder.RelLay.LayoutParameters = layoutParams;
				}

				// Once an index has been chosen it is reused for every later row, so all ad rows
				// bind the same ad.
				if (Statics.AdToShowIndex != -1)
				{
					holder.RelLay = needSmallAd
						? Statics.Ad!.PopulateSmallView((NativeAdView)holder.RelLay)
						: Statics.Ad!.PopulateView((NativeAdView)holder.RelLay);
				}
				else
				{
					var size = Statics.NativeAds.Count;
					if (size == 0) return;
					var r = new Random();
					// The upper bound of Random.Next is exclusive, so passing size lets any ad be picked;
					// with one ad the index is always 0. The index stays set afterwards, so every
					// later row shows the same ad.
					Statics.AdToShowIndex = r.Next(0, size);
					holder.RelLay = needSmallAd
						? Statics.Ad!.PopulateSmallView((NativeAdView)holder.RelLay)
						: Statics.Ad!.PopulateView((NativeAdView)holder.RelLay);
				}
			}
			catch (Exception e)
			{
				Statics.Log($"ERROR on TabRecycleAdapter - PopulateAdView -> {e}", true);
			}
		}

		/// <summary>
		/// Registers the small layout's views as the ad's asset views, fills them from the ad
		/// picked by AdToShowIndex, then attaches the ad. The result is assigned back to the holder
		/// by PopulateAdView.
		/// </summary>
		private NativeAdView PopulateSmallView(NativeAdView naView)
		{
			try
			{
				var index = Statics.AdToShowIndex;
				var nad = Statics.NativeAds![index].Value;
				naView.MediaView = (MediaView)naView.FindViewById(Resource.Id.sm_media_view)!;
				naView.BodyView = naView.FindViewById(Resource.Id.sm_txtDescription);
				naView.HeadlineView = naView.FindViewById(Resource.Id.sm_txtTitle);
				naView.CallToActionView = naView.FindViewById(Resource.Id.sm_btnGetOffer);
				naView.AdvertiserView = naView.FindViewById(Resource.Id.sm_txtSponsored);
				naView.StarRatingView = naView.FindViewById(Resource.Id.sm_rtbReview);
				naView.IconView = naView.FindViewById(Resource.Id.sm_imgLogo);
				naView.PriceView = naView.FindViewById(Resource.Id.sm_txtPrice);
				naView.StoreView = naView.FindViewById(Resource.Id.sm_txtAge);
				naView.ImageView = naView.FindViewById(Resource.Id.sm_media_image);

				((TextView)naView.HeadlineView!).Text = nad.Headline;

				// With no body the whole ad view is hidden and returned before SetNativeAd, so the
				// entry keeps its unshown flag.
				if (nad.Body == null)
				{
					naView.BodyView!.Visibility = ViewStates.Gone;
					naView.Visibility = ViewStates.Gone;
					return naView;
				}

				naView.BodyView!.Visibility = ViewStates.Visible;
				((TextView)naView.BodyView).Text = nad.Body;

				if (nad.CallToAction == null)
				{
					naView.CallToActionView!.Visibility = ViewStates.Gone;
				}
				else
				{
					naView.CallToActionView!.Visibility = ViewStates.Visible;
					((Button)naView.CallToActionView).Text = nad.CallToAction;
				}

				// The icon, store, rating and advertiser views are null-checked here, so the small
				// layout still binds if it lacks any of them.
				if (nad.Icon == null)
				{
					if (naView.IconView != null)
						naView.IconView.Visibility = ViewStates.Gone;
				}
				else
				{
					((ImageView?)naView.IconView)?.SetImageDrawable(nad.Icon.Drawable);
					if (naView.IconView != null)
						naView.IconView.Visibility = ViewStates.Visible;
				}

				if (nad.Price == null)
				{
					naView.PriceView!.Visibility = ViewStates.Gone;
				}
				else
				{
					naView.PriceView!.Visibility = ViewStates.Visible;
					((TextView)naView.PriceView).Text = nad.Price;
				}

				if (nad.Store == null)
				{
					if (naView.StoreView != null)
						naView.StoreView.Visibility = ViewStates.Gone;
				}
				else if (naView.StoreView != null)
				{
					naView.StoreView.Visibility = ViewStates.Visible;
					((TextView)naView.StoreView).Text = nad.Store;
				}

				if (nad.StarRating == null)
				{
					if (naView.StarRatingView != null)
						naView.StarRatingView.Visibility = ViewStates.Gone;
				}
				else if (naView.StarRatingView != null)
				{
					((RatingBar)naView.StarRatingView).Rating = ((Java.Lang.Number)nad.StarRating).FloatValue();
					if (naView.StarRatingView != null)
						naView.StarRatingView.Visibility = ViewStates.Visible;
				}

				if (nad.Advertiser == null)
				{
					// A missing advertiser is made Invisible rather than Gone, so its space stays
					// in the small layout; PopulateView uses Gone instead.
					if (naView.AdvertiserView != null)
						naView.AdvertiserView.Visibility = ViewStates.Invisible;
				}
				else if (naView.AdvertiserView != null)
				{
					((TextView)naView.AdvertiserView).Text = nad.Advertiser;
					naView.AdvertiserView.Visibility = ViewStates.Visible;
				}

				// SetNativeAd runs after every asset view is assigned, so it sees the full set of
				// registered views.
				naView.SetNativeAd(nad);
				// Replaces the entry with the same ad and a true key to mark it as shown; the list
				// length and positions do not change.
				Statics.NativeAds![index] = new KeyValuePair<bool, NativeAd>(true, nad);
				return naView;
			}
			catch (Exception e)
			{
				Statics.Log($"ERROR on AdMobFetcher - PopulateSmallView -> {e}", true);
				return null;
			}
		}

		/// <summary>
		/// Uses the same steps as PopulateSmallView but with the full layout ids. Here a missing
		/// body hides only the body view, and the ad is still attached and marked shown.
		/// </summary>
		private NativeAdView PopulateView(NativeAdView naView)
		{
			try
			{
				var index = Statics.AdToShowIndex;
				var nad = Statics.NativeAds![index].Value;
				naView.MediaView = (MediaView)naView.FindViewById(Resource.Id.media_view)!;
				naView.HeadlineView = naView.FindViewById(Resource.Id.txtTitle)!;
				naView.BodyView = naView.FindViewById(Resource.Id.txtDescription)!;
				naView.CallToActionView = naView.FindViewById(Resource.Id.btnGetOffer)!;
				naView.IconView = naView.FindViewById(Resource.Id.imgLogo)!;
				naView.PriceView = naView.FindViewById(Resource.Id.txtPrice)!;
				naView.StarRatingView = naView.FindViewById(Resource.Id.rtbReview)!;
				naView.StoreView = naView.FindViewById(Resource.Id.txtAge)!;
				naView.AdvertiserView = naView.FindViewById(Resource.Id.txtSponsored);

				((TextView)naView.HeadlineView).Text = nad.Headline;

				if (nad.Body == null)
				{
					naView.BodyView.Visibility = ViewStates.Gone;
				}
				else
				{
					naView.BodyView.Visibility = ViewStates.Visible;
					((TextView)naView.BodyView).Text = nad.Body;
				}

				if (nad.CallToAction == null)
				{
					naView.CallToActionView.Visibility = ViewStates.Gone;
				}
				else
				{
					naView.CallToActionView.Visibility = ViewStates.Visible;
					((Button)naView.CallToActionView).Text = nad.CallToAction;
				}

				if (nad.Icon == null)
				{
					naView.IconView.Visibility = ViewStates.Gone;
				}
				else
				{
					((ImageView)naView.IconView).SetImageDrawable(nad.Icon.Drawable);
					naView.IconView.Visibility = ViewStates.Visible;
				}

				if (nad.Price == null)
				{
					naView.PriceView.Visibility = ViewStates.Gone;
				}
				else
				{
					naView.PriceView.Visibility = ViewStates.Visible;
					((TextView)naView.PriceView).Text = nad.Price;
				}

				if (nad.Store == null)
				{
					naView.StoreView.Visibility = ViewStates.Gone;
				}
				else
				{
					naView.StoreView.Visibility = ViewStates.Visible;
					((TextView)naView.StoreView).Text = nad.Store;
				}

				if (nad.StarRating == null)
				{
					naView.StarRatingView.Visibility = ViewStates.Gone;
				}
				else
				{
					((RatingBar)naView.StarRatingView).Rating = ((Java.Lang.Number)nad.StarRating).FloatValue();
					naView.StarRatingView.Visibility = ViewStates.Visible;
				}

				if (nad.Advertiser == null)
				{
					if (naView.AdvertiserView != null)
						naView.AdvertiserView.Visibility = ViewStates.Gone;
				}
				else if (naView.AdvertiserView != null)
				{
					((TextView)naView.AdvertiserView).Text = nad.Advertiser;
					naView.AdvertiserView.Visibility = ViewStates.Visible;
				}

				naView.SetNativeAd(nad);
				Statics.NativeAds![index] = new KeyValuePair<bool, NativeAd>(true, nad);
				return naView;
			}
			catch (Exception e)
			{
				Statics.Log($"ERROR on AdMobFetcher - PopulateView -> {e}", true);
				return null;
			}
		}

		private void SetupAds()
		{
			try
			{
				// Accepts media of any aspect ratio, asks for multiple images, and starts video
				// muted.
				var adOptions = new NativeAdOptions.Builder()
					.SetMediaAspectRatio(NativeAdOptions.NativeMediaAspectRatioAny)
					.SetRequestMultipleImages(true)
					.SetVideoOptions(new VideoOptions.Builder().SetStartMuted(true).Build())
					.Build();

				var adListener = new AdListenerMy();
				Request = new AdManagerAdRequest.Builder().Build();

				// The ad unit id comes from the admob_unit_id string resource.
				var adMobUnitId = Android.App.Application.Context.Resources?.GetString(Resource.String.admob_unit_id);
				AdLoader = new AdLoader.Builder(Android.App.Application.Context, adMobUnitId)
					.WithAdListener(adListener)
					.ForNativeAd(new NativeListener())
					.WithNativeAdOptions(adOptions)
					.Build();

				// Asks for up to three ads in one request; each ad that arrives is handed to
				// NativeListener.
				AdLoader.LoadAds(Request, 3);
			}
			catch (Exception e)
			{
				Statics.Log($"ERROR on AdMobFetcher - SetupAds() -> {e}", true);
			}
		}

		/// <summary>
		/// Appends each loaded ad as unshown; if the list is null or adding fails, the ad is
		/// dropped silently.
		/// </summary>
		private class NativeListener : Java.Lang.Object, NativeAd.IOnNativeAdLoadedListener
		{
			public void OnNativeAdLoaded(NativeAd ad)
			{
				try
				{
					Statics.NativeAds!.Add(new KeyValuePair<bool, NativeAd>(false, ad));
				}
				catch (Exception)
				{
					// ignored
				}
			}
		}

		/// <summary>
		/// Counts load callbacks so the visible ad row is redrawn when the first ad lands and again
		/// on every third callback.
		/// </summary>
		private class AdListenerMy : AdListener
		{
			private int _counter;
			public override void OnAdLoaded()
			{
				try
				{
					base.OnAdLoaded();
					// A list holding exactly one ad means the first ad has just arrived, so the
					// first ad place of the visible tab is redrawn to leave its collapsed state.
					if (Statics.NativeAds!.Count == 1)
					{
						Statics.Tabs![Act.ActClass.ViewPager.CurrentItem]?.MRecyclerView.GetAdapter()
							?.NotifyItemChanged(Statics.AdPlace![0]);
					}

					_counter += 1;
					// With three ads requested, the third callback redraws once more; the counter
					// then restarts, so callbacks 6, 9 and so on do the same.
					if (_counter == 3)
					{
						if (Act.ActClass is { ViewPager: not null })
							Statics.Tabs![Act.ActClass.ViewPager.CurrentItem]?.MRecyclerView.GetAdapter()
								?.NotifyItemChanged(Statics.AdPlace![0]);
						_counter = 0;
					}
				}
				catch (Exception)
				{
					// ignored
				}
			}
		}
	}

	/// <summary>
	/// The fetcher is built only once initialization has completed, so ad loading always starts
	/// after the SDK is ready. Each completion callback replaces Statics.Ad with a new fetcher.
	/// </summary>
	public class InitializationCompleteListener : Java.Lang.Object, IOnInitializationCompleteListener
	{
		public void OnInitializationComplete(IInitializationStatus? p0)
		{
			try
			{
				Statics.Ad = new AdMobFetcher();
			}
			catch (Exception e)
			{
				Statics.Log("ERROR on InitializationCompleteListener - OnInitializationComplete -> " + e.Message,
					true);
			}
		}
	}
}
