namespace Ixberex
{
    /// <summary>
    /// Joins one ad network: initialised from its config, it creates the handlers of its ad units.
    /// </summary>
    public abstract class AbstractAdsAdapter
    {
        public abstract string adPlatform { get; }

        public bool InitAdapter(SDKConfig config, SDKAdapterConfig adapterConfig)
        {
            bool result = DoAdapterInit(config, adapterConfig);
            Log.i(string.Format("Ads adapter {0} init: {1}", adPlatform, result));
            return result;
        }

        protected abstract bool DoAdapterInit(SDKConfig config, SDKAdapterConfig adapterConfig);

        public virtual AdHandler CreateInterstitialHandler()
        {
            return null;
        }

        public virtual AdHandler CreateRewardVideoHandler()
        {
            return null;
        }

        public virtual AdHandler CreateBannerHandler()
        {
            return null;
        }
    }
}
