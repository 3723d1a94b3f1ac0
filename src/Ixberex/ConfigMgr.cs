namespace Ixberex
{
    public class ConfigMgr : TSingleton<ConfigMgr>
    {
        /// <summary>Whether the app is published, as AppConfig.json says.</summary>
        public bool isAppOnline
        {
            get { return AppConfig.S.isAppOnline; }
        }
    }
}
