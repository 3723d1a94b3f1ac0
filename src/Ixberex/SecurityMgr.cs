using UnityEngine;

namespace Ixberex
{
    public class SecurityMgr : TSingleton<SecurityMgr>
    {
        public bool isBuildAltered { get; private set; }

        /// <summary>
        /// Where the engine can check the build and finds it altered, logs an error and flags it.
        /// </summary>
        public void DoSecurityChecker()
        {
            if (Application.genuineCheckAvailable && !Application.genuine)
            {
                isBuildAltered = true;
                Log.e("Security check: this build has been altered");
            }
        }
    }
}
