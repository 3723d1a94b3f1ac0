/*
 * Adapter for the "applovin" platform. Init keeps the adapter config as an ApplovinAdsConfig and
 * always succeeds. Only banner units get a handler; other types fall back to the base class's
 * null.
 */
namespace Ixberex
{
    /// <summary>
    /// The Applovin ad network: its banner.
    /// </summary>
    public class ApplovinAdsAdapter : AbstractAdsAdapter
    {
        protected ApplovinAdsConfig m_Config;

        public override string adPlatform
        {
            get { return "applovin"; }
        }

        protected override bool DoAdapterInit(SDKConfig config, SDKAdapterConfig adapterConfig)
        {
            // "as" yields null when the config is of another type, and init still returns true.
            m_Config = adapterConfig as ApplovinAdsConfig;
            return true;
        }

        public override AdHandler CreateBannerHandler()
        {
            return new ApplovinBannerHandler();
        }
    }
}
