/*
 * Serializable Chartboost settings with no fields of their own; only the adapter type name is
 * supplied.
 */
using System;
using UnityEngine;
using ChartboostSDK;
namespace Ixberex
{
	/// <summary>
	/// Chartboost广告 配置
	/// </summary>
	[System.Serializable]
	public class ChartBoostAdsConfig : SDKAdapterConfig
	{
		public override string adapterClassName
		{
			get { return "Ixberex.ChartBoostAdsAdapter"; }
		}
	}
}
