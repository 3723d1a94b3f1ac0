// Stand-in for the Chartboost ad SDK (ChartboostSDK): a plain ad service that is always
// initialized, caches one ad per location and shows it at once, raising the SDK's events.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");

        private readonly string m_Name;

        private CBLocation(string name)
        {
            m_Name = name;
        }

        public override string ToString()
        {
            return m_Name;
        }
    }

    public enum CBImpressionError
    {
        Internal,
        NoAdFound,
    }

    public enum CBClickError
    {
        Internal,
        UriInvalid,
    }

    public static class Chartboost
    {
        /// <summary>
        /// Stand-in only, set only by tests: caching fails (nothing is stored and didFailToLoad… is
        /// raised with CBImpressionError.Internal).
        /// </summary>
        public static bool failCaching;

        private static readonly HashSet<CBLocation> s_Interstitials = new HashSet<CBLocation>();
        private static readonly HashSet<CBLocation> s_RewardedVideos = new HashSet<CBLocation>();

        public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
        public static event Action<CBLocation> didCloseInterstitial;
        public static event Action<CBLocation> didCacheInterstitial;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
        public static event Action<CBLocation> didCloseRewardedVideo;
        public static event Action<CBLocation> didCacheRewardedVideo;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        // Nobody dismisses or clicks an ad here, so these are never raised.
#pragma warning disable CS0067
        public static event Action<CBLocation> didDismissInterstitial;
        public static event Action<CBLocation> didClickInterstitial;
        public static event Action<CBLocation, CBClickError> didFailToRecordClick;
        public static event Action<CBLocation> didDismissRewardedVideo;
        public static event Action<CBLocation> didClickRewardedVideo;
#pragma warning restore CS0067

        public static bool isInitialized()
        {
            return true;
        }

        public static bool hasInterstitial(CBLocation location)
        {
            return s_Interstitials.Contains(location);
        }

        public static void cacheInterstitial(CBLocation location)
        {
            if (failCaching)
            {
                didFailToLoadInterstitial?.Invoke(location, CBImpressionError.Internal);
                return;
            }
            s_Interstitials.Add(location);
            didCacheInterstitial?.Invoke(location);
        }

        /// <summary>Consumes the stored ad; with none stored, didFailToLoadInterstitial with NoAdFound.</summary>
        public static void showInterstitial(CBLocation location)
        {
            if (!s_Interstitials.Remove(location))
            {
                didFailToLoadInterstitial?.Invoke(location, CBImpressionError.NoAdFound);
                return;
            }
            didCloseInterstitial?.Invoke(location);
        }

        public static bool hasRewardedVideo(CBLocation location)
        {
            return s_RewardedVideos.Contains(location);
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
            if (failCaching)
            {
                didFailToLoadRewardedVideo?.Invoke(location, CBImpressionError.Internal);
                return;
            }
            s_RewardedVideos.Add(location);
            didCacheRewardedVideo?.Invoke(location);
        }

        /// <summary>
        /// Consumes the stored video, which plays to its end: didCompleteRewardedVideo, then
        /// didCloseRewardedVideo. With none stored, didFailToLoadRewardedVideo with NoAdFound.
        /// </summary>
        public static void showRewardedVideo(CBLocation location)
        {
            if (!s_RewardedVideos.Remove(location))
            {
                didFailToLoadRewardedVideo?.Invoke(location, CBImpressionError.NoAdFound);
                return;
            }
            didCompleteRewardedVideo?.Invoke(location, 1);
            didCloseRewardedVideo?.Invoke(location);
        }
    }
}
