/*
 * Rewarded video handler over the static Chartboost SDK at the default location; preloading
 * subscribes to the SDK events once and asks for a cache, and the events report load, failure,
 * click, close and reward to the base class.
 */
using UnityEngine;
using ChartboostSDK;
namespace Ixberex
{
	/// <summary>
	/// Chartboost视屏广告
	/// </summary>
	public class ChartBoostRewardVideoHandler : AdFullScreenHandler
	{
		public override bool isAdReady
		{
			get
			{
				return Chartboost.isInitialized() && Chartboost.hasRewardedVideo(CBLocation.Default);
			}
		}
		public override bool ShowAd()
		{
			Chartboost.showRewardedVideo(CBLocation.Default);
			return true;
		}
		private bool m_HasSetDelegate = false;
		private bool m_Init = false;

		protected override bool DoPreLoadAd()
		{
			// Subscribed only on the first preload, since the SDK events are static and repeat
			// subscriptions would raise each callback several times.
			if (!m_HasSetDelegate)
			{
				m_HasSetDelegate = true;
				Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
				Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
				Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
				Chartboost.didClickRewardedVideo += didClickRewardedVideo;
				Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
				Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
			}
			// When a video is already cached, no cache request is made; preload returns true on
			// every path.
			if (Chartboost.hasRewardedVideo(CBLocation.Default))
			{
				return true;
			}
			Chartboost.cacheRewardedVideo(CBLocation.Default);
			return true;
		}

		private void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error)
		{
			HandleOnAdFailedToLoad(string.Format("didFailToLoadRewardedVideo: {0} at location {1}", error, location));
		}

		private void didDismissRewardedVideo(CBLocation obj)
		{

		}

		private void didCloseRewardedVideo(CBLocation obj)
		{
			HandleOnAdClosed();
		}

		private void didClickRewardedVideo(CBLocation obj)
		{
			HandleOnAdClick();
			HandleOnAdClosed();
		}

		private void didCacheRewardedVideo(CBLocation obj)
		{
			HandleOnAdLoaded();
		}

		/// <summary>
		/// The reward is granted on completion whatever reward amount is passed in.
		/// </summary>
		private void didCompleteRewardedVideo(CBLocation arg1, int arg2)
		{
			HandleOnAdRewarded();
		}

	}
}
