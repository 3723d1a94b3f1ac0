/*
 * Checks the ad manager of a started game: which handler type serves each unit, whether a unit is
 * ready, and what the show callback reports. Each test shows an ad through the builder and reads
 * the result the callback left in a field; one also makes caching fail and checks the log and the
 * next show.
 */
using ChartboostSDK;
using Ixberex;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class AdsTests : GameTest
    {
        /// <summary>
        /// Holds the callback's arguments joined by spaces, so a rewarded show of Reward0 reads
        /// "True True Reward0".
        /// </summary>
        private string m_Result;

        private void Show(string unit)
        {
            // The asserts read m_Result straight after Show returns, so they expect the callback
            // to have run by then.
            AdDisplayer.Builder()
                .SetOnAdShowResultCallback((shown, rewarded, id) => m_Result = shown + " " + rewarded + " " + id)
                .SetRewardID(unit)
                .SetPlacementID("Test")
                .Show("Test");
        }

        [Fact]
        public void RewardedVideoPlaysRewardsAndIsReadyAgain()
        {
            StartGame();
            AdsMgr ads = TSingleton<AdsMgr>.S;
            Assert.IsType<ChartBoostRewardVideoHandler>(ads.GetAdInterface("Reward0"));
            Assert.True(ads.GetAdInterface("Reward0").isAdReady);
            Show("Reward0");
            Assert.Equal("True True Reward0", m_Result);
            Assert.True(ads.GetAdInterface("Reward0").isAdReady);
        }

        [Fact]
        public void InterstitialIsShownWithoutReward()
        {
            StartGame();
            Assert.IsType<ChartBoostInterstitialHandler>(TSingleton<AdsMgr>.S.GetAdInterface("Interstitial0"));
            Show("Interstitial0");
            Assert.Equal("True False Interstitial0", m_Result);
        }

        [Fact]
        public void FailedCachingIsReportedAndTheNextShowFails()
        {
            StartGame();
            Chartboost.failCaching = true;
            string log = CaptureLog(() => Show("Reward0"));
            Assert.Equal("True True Reward0", m_Result);
            Assert.Contains("ad failed to load", log);
            Assert.False(TSingleton<AdsMgr>.S.GetAdInterface("Reward0").isAdReady);
            // Caching failed at the first show, so the unit is no longer ready and this show
            // reports neither shown nor rewarded.
            Show("Reward0");
            Assert.Equal("False False Reward0", m_Result);
        }

        [Fact]
        public void UnknownUnitIsNeverReadyAndTheBannerHasNoSize()
        {
            StartGame();
            Assert.False(TSingleton<AdsMgr>.S.GetAdInterface("Reward9").isAdReady);
            Show("Reward9");
            Assert.Equal("False False Reward9", m_Result);
            IBannerHandler banner = Assert.IsType<ApplovinBannerHandler>(TSingleton<AdsMgr>.S.GetAdInterface("Banner0"));
            // The cast makes the check use Vector3's ==, which counts values closer than 1e-5 as
            // equal.
            Assert.True((Vector3)banner.GetBannerSizeInPixel() == Vector3.zero);
        }
    }
}
