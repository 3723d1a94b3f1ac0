/*
 * Interstitial handler over the static Chartboost SDK at the default location: preloading hooks
 * the SDK events once and asks for a cache, and those events drive the base class's loaded,
 * failed, click and closed notifications.
 */
using UnityEngine;
using ChartboostSDK;

namespace Ixberex
{
	/// <summary>
	/// Chartboost中插处理器
	/// </summary>
	public class ChartBoostInterstitialHandler : AdFullScreenHandler
	{
		public override bool isAdReady
		{
			// Ready only once the SDK is initialized and an interstitial is cached for the default
			// location.
			get { return Chartboost.isInitialized() && Chartboost.hasInterstitial(CBLocation.Default); }
		}
		public override bool ShowAd()
		{
			Chartboost.showInterstitial(CBLocation.Default);
			// Success is reported as soon as the show call is made; the outcome arrives later
			// through the SDK events.
			return true;
		}
		private bool m_HasSetDelegate = false;
		private bool m_Init = false;
		protected override bool DoPreLoadAd()
		{
			// The SDK events are static, so this guard stops repeated preloads from subscribing
			// the same handlers again and firing each callback more than once.
			if (!m_HasSetDelegate)
			{
				m_HasSetDelegate = true;
				Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
				Chartboost.didDismissInterstitial += didDismissInterstitial;
				Chartboost.didCloseInterstitial += didCloseInterstitial;
				Chartboost.didClickInterstitial += didClickInterstitial;
				Chartboost.didCacheInterstitial += didCacheInterstitial;
				Chartboost.didFailToRecordClick += didFailToRecordClick;
			}
			if (Chartboost.hasInterstitial(CBLocation.Default))
			{
				return true;
			}
			Chartboost.cacheInterstitial(CBLocation.Default);
			return true;
		}

		private void didFailToRecordClick(CBLocation arg1, CBClickError arg2)
		{
		}

		private void didCacheInterstitial(CBLocation obj)
		{
			HandleOnAdLoaded();
		}

		private void didClickInterstitial(CBLocation obj)
		{
			HandleOnAdClick();
			HandleOnAdClosed();
		}

		private void didCloseInterstitial(CBLocation obj)
		{
			HandleOnAdClosed();
		}

		private void didDismissInterstitial(CBLocation obj)
		{

		}

		private void didFailToLoadInterstitial(CBLocation arg1, CBImpressionError arg2)
		{
			HandleOnAdFailedToLoad(arg2.ToString());
		}

		private void didInitialize(bool result)
		{
			m_Init = result;
		}
	}
}
