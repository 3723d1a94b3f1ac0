/*
 * Base of one ad unit. Subclasses forward their network's callbacks to the protected HandleOnAd
 * methods, which log and raise the public events that AdDisplayer subscribes to. Load and click
 * only log. Close raises onAdClosed and then starts loading the next ad.
 */
using System;

namespace Ixberex
{
    /// <summary>
    /// One ad unit. Its network's callbacks come in through the HandleOnAd calls, which raise the
    /// events; a closed ad is loaded again.
    /// </summary>
    public abstract class AdHandler
    {
        public event Action onAdRewarded;
        public event Action onAdClosed;
        public event Action<string> onAdFailedToLoad;

        public abstract bool isAdReady { get; }

        public abstract bool ShowAd();

        public bool PreLoadAd()
        {
            return DoPreLoadAd();
        }

        protected abstract bool DoPreLoadAd();

        protected void HandleOnAdLoaded()
        {
            Log.i(GetType().Name + ": ad loaded");
        }

        protected void HandleOnAdFailedToLoad(string message)
        {
            Log.e(GetType().Name + ": ad failed to load: " + message);
            if (onAdFailedToLoad != null)
            {
                onAdFailedToLoad(message);
            }
        }

        protected void HandleOnAdClick()
        {
            Log.i(GetType().Name + ": ad clicked");
        }

        protected void HandleOnAdRewarded()
        {
            if (onAdRewarded != null)
            {
                onAdRewarded();
            }
        }

        protected void HandleOnAdClosed()
        {
            if (onAdClosed != null)
            {
                onAdClosed();
            }
            // The reload comes after the subscribers have run, so the unit can be ready for its
            // next show; the bool result is dropped.
            PreLoadAd();
        }
    }
}
