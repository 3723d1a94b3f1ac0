/*
 * Maps panel ids to their PanelData; the boxed enum key compares type and value, so equal numbers
 * of two enums stay apart.
 */
using System;
using System.Collections.Generic;

namespace Ixberex
{
    /// <summary>
    /// The registered panels, keyed by their id's enum type and value.
    /// </summary>
    public static class UIDataTable
    {
        private static readonly Dictionary<object, PanelData> s_Panels = new Dictionary<object, PanelData>();
        private static bool s_ABMode;

        public static void SetABMode(bool isABMode)
        {
            s_ABMode = isABMode;
        }

        public static void AddPanelData<T>(T uiID, Type type, string path, bool singleton = true, int cacheCount = 0) where T : IConvertible
        {
            // Registering an id again replaces it; the mode stored is the one set at registration
            // time.
            s_Panels[uiID] = new PanelData(type, path, singleton, cacheCount, s_ABMode);
        }

        internal static PanelData Get(object uiID)
        {
            PanelData data;
            // Null for an id that was never registered.
            return s_Panels.TryGetValue(uiID, out data) ? data : null;
        }
    }
}
