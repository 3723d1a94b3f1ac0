/*
 * Chartboost ad adapter: init keeps the Chartboost config, and each create call returns a new
 * handler, interstitial or rewarded video, that calls the Chartboost SDK directly.
 */
using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// Chartboost广告适配器
	/// </summary>
    public class ChartBoostAdsAdapter : AbstractAdsAdapter
    {
        public ChartBoostAdsAdapter() : base()
        {
        }

        public override string adPlatform
        {
            get
            {
                return "chartboost";
            }
        }

        protected ChartBoostAdsConfig m_Config;
        protected override bool DoAdapterInit(SDKConfig config , SDKAdapterConfig adapterConfig)
        {
            // The as cast leaves m_Config null if a different config type is passed, yet init
            // still reports success.
            m_Config = adapterConfig as ChartBoostAdsConfig;
            return true;
        }

        public override AdHandler CreateInterstitialHandler()
        {
			// Chartboost不需要创建任何参数
			AdHandler handler = new ChartBoostInterstitialHandler();
			return handler;
        }

        public override AdHandler CreateRewardVideoHandler()
        {
			// Chartboost不需要创建任何参数
			AdHandler handler = new ChartBoostRewardVideoHandler();
			return handler;
        }
    }
}
