/*
 * Serializable settings for the Applovin ad adapter: it holds the Applovin key and names the
 * adapter type that goes with this config.
 */
using System;
using UnityEngine;
namespace Ixberex
{
    /// <summary>
    /// Applovin广告设置
    /// </summary>
    [System.Serializable]
    public class ApplovinAdsConfig : SDKAdapterConfig
    {
		/// <summary>
		/// Applovin的key
		/// </summary>
        public string applovinKey;
        public override string adapterClassName
        {
            get { return "Ixberex.ApplovinAdsAdapter"; }
        }
    }
}
