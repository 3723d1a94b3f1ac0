/*
 * Loads the app settings. The JSON text is parsed into a fresh AppConfig with JsonUtility, and its
 * two flags are copied onto this singleton. A missing file leaves both flags unchanged.
 */
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// The application's settings, read from Resources/Config/AppConfig.json.
    /// </summary>
    public class AppConfig : TSingleton<AppConfig>
    {
        public bool dumpToFile;
        public bool isAppOnline;

        public void InitAppConfig()
        {
            TextAsset file = TMonoSingleton<ResMgr>.S.LoadRes<TextAsset>("Resources/Config/AppConfig");
            if (file == null)
            {
                Log.e("AppConfig.json missing");
                return;
            }
            // JsonUtility fills public fields found in the JSON; a key absent from the file reads
            // as false.
            AppConfig config = JsonUtility.FromJson<AppConfig>(file.text);
            dumpToFile = config.dumpToFile;
            isAppOnline = config.isAppOnline;
        }
    }
}
