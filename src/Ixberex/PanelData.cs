using System;

namespace Ixberex
{
    /// <summary>
    /// A registered panel: its component type (null: any panel), layout path and how it is kept.
    /// </summary>
    public class PanelData
    {
        public static string PREFIX_PATH = "{0}";

        public PanelData(Type type, string path, bool singleton, int cacheCount, bool isABMode)
        {
            this.type = type;
            this.path = path;
            this.singleton = singleton;
            this.cacheCount = cacheCount;
            this.isABMode = isABMode;
        }

        public Type type { get; private set; }
        public string path { get; private set; }
        public bool singleton { get; private set; }
        public int cacheCount { get; private set; }
        /// <summary>Kept as registered; this build has no asset bundles, so both modes load from Resources.</summary>
        public bool isABMode { get; private set; }

        public string fullPath
        {
            get { return string.Format(PREFIX_PATH, path); }
        }
    }
}
