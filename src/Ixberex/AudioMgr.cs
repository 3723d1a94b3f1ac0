using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// The sound and music switches, on by default and kept in PlayerPrefs.
    /// </summary>
    public class AudioMgr : TMonoSingleton<AudioMgr>
    {
        public bool isSoundEnable
        {
            get { return PlayerPrefs.GetInt("SoundEnable", 1) == 1; }
            set { Set("SoundEnable", value); }
        }

        public bool isMusicEnable
        {
            get { return PlayerPrefs.GetInt("MusicEnable", 1) == 1; }
            set { Set("MusicEnable", value); }
        }

        private void Set(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }
}
