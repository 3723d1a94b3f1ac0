namespace Ixberex
{
    /// <summary>
    /// A banner whose network shows nothing here: it is never ready to show.
    /// </summary>
    public class AdBannerHandler : AdHandler
    {
        public override bool isAdReady
        {
            get { return false; }
        }

        public override bool ShowAd()
        {
            return false;
        }

        protected override bool DoPreLoadAd()
        {
            return true;
        }
    }
}
