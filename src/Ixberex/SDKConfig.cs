/*
 * Reads the ad settings once and hands them out: the first read of S loads the JSON text asset
 * through ResMgr and keeps the result for every later read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// The ad networks' settings and the ad units, read from Resources/Config/SDKConfig.json.
    /// </summary>
    [Serializable]
    public class SDKConfig
    {
        /// <summary>An ad unit: its name, its network's platform and its type (RewardVideo, Interstitial, Banner).</summary>
        [Serializable]
        public class AdUnit
        {
            public string name;
            public string platform;
            public string type;
        }

        private static SDKConfig s_Instance;

        public ChartBoostAdsConfig chartBoostAdsConfig;
        public ApplovinAdsConfig applovinAdsConfig;
        public List<AdUnit> adUnits = new List<AdUnit>();

        public static SDKConfig S
        {
            get
            {
                if (s_Instance == null)
                {
                    // ResMgr strips the leading Resources/, so this loads Config/SDKConfig from
                    // the Resources folders.
                    TextAsset file = TMonoSingleton<ResMgr>.S.LoadRes<TextAsset>("Resources/Config/SDKConfig");
                    // A missing file gives an empty config, with no network settings and no ad
                    // units; JsonUtility fills the public fields by name.
                    s_Instance = file != null ? JsonUtility.FromJson<SDKConfig>(file.text) : new SDKConfig();
                }
                return s_Instance;
            }
        }

        /// <summary>
        /// Built anew on each read: the networks that are set, ChartBoost before Applovin, as their
        /// common base type.
        /// </summary>
        public List<SDKAdapterConfig> adapterConfigs
        {
            get
            {
                List<SDKAdapterConfig> configs = new List<SDKAdapterConfig>();
                if (chartBoostAdsConfig != null)
                {
                    configs.Add(chartBoostAdsConfig);
                }
                if (applovinAdsConfig != null)
                {
                    configs.Add(applovinAdsConfig);
                }
                return configs;
            }
        }
    }
}
