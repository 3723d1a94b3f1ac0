using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Loads resources; a path starting with "Resources/" is taken below that folder.
    /// </summary>
    public class ResMgr : TMonoSingleton<ResMgr>
    {
        private const string RESOURCES = "Resources/";

        public void InitResMgr()
        {
            Log.i("ResMgr init");
        }

        public T LoadRes<T>(string path) where T : Object
        {
            if (path.StartsWith(RESOURCES))
            {
                path = path.Substring(RESOURCES.Length);
            }
            return Resources.Load<T>(path);
        }
    }
}
