/*
 * Start-up step that brings up the game's service modules in a fixed order and marks itself
 * finished within its first call.
 */
using Ixberex;

namespace SydaTia.Game
{
    public class InitModuleNode : ExecuteNode
    {
        public InitModuleNode()
        {

        }

        public override void OnBegin()
        {
            Log.i("ExecuteNode:" + this.GetType().Name);

            var timer = TMonoSingleton<Timer>.S;
            TSingleton<AdsMgr>.S.InitAllAdData();
            TSingleton<SecurityMgr>.S.DoSecurityChecker();
            // These three are attached to GameMgr as components, while the others are singletons
            // initialised in place.
            GameMgr.S.AddCom<UIDataModule>();
            GameMgr.S.AddCom<InputModule>();
            GameMgr.S.AddCom<CommonResModule>();
            TSingleton<ColorModule>.S.Init();
            TSingleton<SocialModule>.S.InitSocialModule();
            TSingleton<SignSystem>.S.InitSignSystem();
            TSingleton<PurchaseModule>.S.Init();

            isFinish = true;
        }
    }
}
