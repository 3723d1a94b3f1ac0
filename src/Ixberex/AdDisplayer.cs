/*
 * A fluent builder that shows one ad. The setters store the callback, the unit name and the
 * placement. Show fetches the unit's handler from AdsMgr, subscribes to its rewarded, closed and
 * failed events, and starts the ad. A close or a failure unsubscribes all three events and reports
 * through the callback.
 */
using System;

namespace Ixberex
{
    /// <summary>
    /// Shows an ad unit and calls back (shown, rewarded, unit name) when it closes; an ad that is
    /// not ready calls back (false, false, unit name) at once.
    /// </summary>
    public class AdDisplayer
    {
        private Action<bool, bool, string> m_Callback;
        private string m_RewardID;
        private string m_PlacementID;
        private AdHandler m_Handler;
        private bool m_Rewarded;

        public static AdDisplayer Builder()
        {
            return new AdDisplayer();
        }

        public AdDisplayer SetOnAdShowResultCallback(Action<bool, bool, string> callback)
        {
            m_Callback = callback;
            return this;
        }

        public AdDisplayer SetRewardID(string rewardID)
        {
            m_RewardID = rewardID;
            return this;
        }

        public AdDisplayer SetPlacementID(string placementID)
        {
            m_PlacementID = placementID;
            return this;
        }

        public void Show(string tag)
        {
            Log.i(string.Format("Show ad {0} at {1}: {2}", m_RewardID, m_PlacementID, tag));
            // An unknown unit name yields AdsMgr's never-ready handler, so it ends in the
            // not-ready branch.
            m_Handler = TSingleton<AdsMgr>.S.GetAdInterface(m_RewardID);
            if (!m_Handler.isAdReady)
            {
                Finish(false);
                return;
            }
            m_Handler.onAdRewarded += OnAdRewarded;
            m_Handler.onAdClosed += OnAdClosed;
            m_Handler.onAdFailedToLoad += OnAdFailed;
            // ShowAd's return value is not checked; the result arrives only through the events.
            m_Handler.ShowAd();
        }

        private void OnAdRewarded()
        {
            m_Rewarded = true;
        }

        private void OnAdClosed()
        {
            Finish(true);
        }

        private void OnAdFailed(string message)
        {
            Finish(false);
        }

        private void Finish(bool shown)
        {
            m_Handler.onAdRewarded -= OnAdRewarded;
            m_Handler.onAdClosed -= OnAdClosed;
            m_Handler.onAdFailedToLoad -= OnAdFailed;
            if (m_Callback != null)
            {
                // The reward counts only when the ad was shown, so a failure after a reward event
                // reports (false, false, unit).
                m_Callback(shown, shown && m_Rewarded, m_RewardID);
            }
        }
    }
}
