namespace Ixberex
{
    /// <summary>
    /// Nothing of it is used beyond start-up.
    /// </summary>
    public class SocialModule : TSingleton<SocialModule>
    {
        public void InitSocialModule()
        {
            Log.i("SocialModule init");
        }
    }
}
