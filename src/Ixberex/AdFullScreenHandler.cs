namespace Ixberex
{
    /// <summary>
    /// An ad that covers the screen until it is closed: interstitial or rewarded video.
    /// </summary>
    public abstract class AdFullScreenHandler : AdHandler
    {
    }
}
