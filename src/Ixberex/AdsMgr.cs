/*
 * Builds the ad setup from SDKConfig in two passes. First, each adapter class named in the config
 * is created by reflection and, if its init succeeds, kept under its platform name. Then each ad
 * unit gets a handler, by type, from its platform's adapter and starts loading. GetAdInterface
 * finds a unit by name and falls back to one shared handler that is never ready.
 */
using System;
using System.Collections.Generic;

namespace Ixberex
{
    /// <summary>
    /// Creates the ad adapters and the handlers of the ad units that SDKConfig names.
    /// </summary>
    public class AdsMgr : TSingleton<AdsMgr>
    {
        /// <summary>The handler of an unknown unit: never ready.</summary>
        private class NoAdHandler : AdBannerHandler
        {
        }

        private readonly Dictionary<string, AbstractAdsAdapter> m_Adapters = new Dictionary<string, AbstractAdsAdapter>();
        private readonly Dictionary<string, AdHandler> m_Handlers = new Dictionary<string, AdHandler>();
        private readonly AdHandler m_NoAd = new NoAdHandler();

        public void InitAllAdData()
        {
            SDKConfig config = SDKConfig.S;
            foreach (SDKAdapterConfig adapterConfig in config.adapterConfigs)
            {
                // Type.GetType resolves a bare type name only in the calling assembly or mscorlib;
                // other types need an assembly-qualified name. An unresolved name is logged and
                // skipped.
                Type type = Type.GetType(adapterConfig.adapterClassName);
                if (type == null)
                {
                    Log.e("Ads adapter not found: " + adapterConfig.adapterClassName);
                    continue;
                }
                AbstractAdsAdapter adapter = (AbstractAdsAdapter)Activator.CreateInstance(type);
                if (adapter.InitAdapter(config, adapterConfig))
                {
                    // A later adapter with the same platform name replaces an earlier one.
                    m_Adapters[adapter.adPlatform] = adapter;
                }
            }
            foreach (SDKConfig.AdUnit unit in config.adUnits)
            {
                AbstractAdsAdapter adapter;
                AdHandler handler = null;
                if (m_Adapters.TryGetValue(unit.platform, out adapter))
                {
                    // A type other than these three strings leaves handler null, and so does an
                    // adapter that returns null; the base class returns null for all three. For
                    // example, an "applovin" RewardVideo unit is skipped with an error.
                    switch (unit.type)
                    {
                        case "RewardVideo":
                            handler = adapter.CreateRewardVideoHandler();
                            break;
                        case "Interstitial":
                            handler = adapter.CreateInterstitialHandler();
                            break;
                        case "Banner":
                            handler = adapter.CreateBannerHandler();
                            break;
                    }
                }
                if (handler == null)
                {
                    Log.e(string.Format("No {0} handler for ad unit {1} on {2}", unit.type, unit.name, unit.platform));
                    continue;
                }
                // With duplicate unit names the later handler replaces the earlier one, which has
                // already been preloaded.
                m_Handlers[unit.name] = handler;
                handler.PreLoadAd();
            }
        }

        public AdHandler GetAdInterface(string name)
        {
            AdHandler handler;
            return m_Handlers.TryGetValue(name, out handler) ? handler : m_NoAd;
        }
    }
}
