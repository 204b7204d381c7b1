/*
 * Wraps the Java VideoPlayer contract for the content video. Three getters report duration,
 * position and volume, and three void methods prepare, pause and resume playback.
 * SetVideoPlayerListener registers the IVideoPlayerListener whose callbacks report the player's
 * state changes. Each member maps to a Java method through its Register attribute.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Mobile.Ads.Instream.Player.Content {
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/instream/player/content/VideoPlayer", "", "Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerInvoker")]
	public interface IVideoPlayer : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// The JNI type J is a Java long, so this maps to a 64-bit C# long, and the unit is not
		/// stated here.
		/// </summary>
		long VideoDuration {
			[global::Android.Runtime.Register ("getVideoDuration", "()J", "GetGetVideoDurationHandler:Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerInvoker, ClassLibrary1")]
			get;
		}

		/// <summary>
		/// Also a Java long. It is read through a separate getter from the duration, so the two
		/// values come from two distinct calls.
		/// </summary>
		long VideoPosition {
			[global::Android.Runtime.Register ("getVideoPosition", "()J", "GetGetVideoPositionHandler:Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerInvoker, ClassLibrary1")]
			get;
		}

		/// <summary>
		/// The JNI type F is a Java float, and no range is enforced on the C# side.
		/// </summary>
		float Volume {
			[global::Android.Runtime.Register ("getVolume", "()F", "GetGetVolumeHandler:Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerInvoker, ClassLibrary1")]
			get;
		}

		/// <summary>
		/// PauseVideo, PrepareVideo and ResumeVideo all have the signature ()V, so none of them
		/// returns a status. Their effects are reported through the registered listener.
		/// </summary>
		[global::Android.Runtime.Register ("pauseVideo", "()V", "GetPauseVideoHandler:Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerInvoker, ClassLibrary1")]
		void PauseVideo ();

		[global::Android.Runtime.Register ("prepareVideo", "()V", "GetPrepareVideoHandler:Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerInvoker, ClassLibrary1")]
		void PrepareVideo ();

		[global::Android.Runtime.Register ("resumeVideo", "()V", "GetResumeVideoHandler:Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerInvoker, ClassLibrary1")]
		void ResumeVideo ();

		/// <summary>
		/// Registers the listener that receives the IVideoPlayerListener callbacks for this player.
		/// </summary>
		[global::Android.Runtime.Register ("setVideoPlayerListener", "(Lcom/yandex/mobile/ads/instream/player/content/VideoPlayerListener;)V", "GetSetVideoPlayerListener_Lcom_yandex_mobile_ads_instream_player_content_VideoPlayerListener_Handler:Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerInvoker, ClassLibrary1")]
		void SetVideoPlayerListener (global::Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerListener p0);
	}
}
