/*
 * Runs first at start-up. It sets up the resource and app-config singletons and seeds the random
 * helper, then finishes in the same call.
 */
using Ixberex;
using System;
using UnityEngine;

namespace SydaTia.Game
{
    public class InitEnvironmentNode : ExecuteNode
    {
        public InitEnvironmentNode()
        {

        }

        public override void OnBegin()
        {
            Log.i("ExecuteNode:" + this.GetType().Name);

            TMonoSingleton<ResMgr>.S.InitResMgr();
            AppConfig.S.InitAppConfig();
            // Seeding from clock ticks gives a different sequence each launch.
            RandomHelper.seed = (int)System.DateTime.Now.Ticks;

            if (AppConfig.S.dumpToFile)
            {
            }

            isFinish = true;
        }
    }
}
