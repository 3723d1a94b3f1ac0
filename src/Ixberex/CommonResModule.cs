/*
 * Caches global sprites in a static dictionary shared by all instances. The first FindSprite for a
 * name loads it from Resources/UI/Common/ through ResMgr, and later calls return the cached value.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// The global sprites, each loaded once.
    /// </summary>
    public class CommonResModule : AbstractModule
    {
        private static readonly Dictionary<string, Sprite> s_Sprites = new Dictionary<string, Sprite>();

        public static Sprite FindSprite(string spriteName)
        {
            Sprite sprite;
            if (!s_Sprites.TryGetValue(spriteName, out sprite))
            {
                sprite = TMonoSingleton<ResMgr>.S.LoadRes<Sprite>("Resources/UI/Common/" + spriteName);
                // The result is cached even when it is null, so a name that failed to load is not
                // tried again.
                s_Sprites[spriteName] = sprite;
            }
            return sprite;
        }
    }
}
