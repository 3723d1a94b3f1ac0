/*
 * Tells UIDataTable which UI panels exist, each with an id, a prefab path and an asset-bundle
 * mode. RegisterStaticPanel is static and registers only the logo panel, so it can run before this
 * module exists. When the module awakes, OnComAwake sets the same path prefix and registers the
 * remaining panels. All paths given are relative and slot into the prefix's {0} placeholder.
 */
using UnityEngine;

using Ixberex;



namespace SydaTia.Game
{
    public class UIDataModule : AbstractModule
    {
        public UIDataModule()
        {

        }


        /// <summary>
        /// Needs no instance: it sets the prefix, turns AB mode off and registers only the logo
        /// panel.
        /// </summary>
        public static void RegisterStaticPanel()
        {
            InitUIPath();
            UIDataTable.SetABMode(false);
            UIDataTable.AddPanelData<UIID>(UIID.LogoPanel, null, "LogoPanel/LogoPanel");
        }

        protected override void OnComAwake()
        {
            // The prefix is set here as well as in RegisterStaticPanel, so it is in place
            // whichever entry runs.
            InitUIPath();
            RegisterAllPanel();
        }

        /// <summary>
        /// Panels and pages share one prefix, whose {0} takes the relative path given to
        /// AddPanelData.
        /// </summary>
        private static void InitUIPath()
        {
            PanelData.PREFIX_PATH = "Resources/UI/Panels/{0}";
            PageData.PREFIX_PATH = "Resources/UI/Panels/{0}";
        }

        private void RegisterAllPanel()
        {
            // AB mode is on for the shared engine, SDK and common game panels added below.
            UIDataTable.SetABMode(true);
            // Some entries pass true or false with 1 as extra arguments, while others use the
            // defaults. Keep each entry's arguments when moving it.
            UIDataTable.AddPanelData<EngineUI>(EngineUI.FloatMessagePanel, null, "Common/FloatMessagePanel", true, 1);

            UIDataTable.AddPanelData<EngineUI>(EngineUI.MsgBoxPanel, null, "Common/MsgBoxPanel", true, 1);
            //新手引导
            UIDataTable.AddPanelData<EngineUI>(EngineUI.HighlightMaskPanel, null, "Guide/HighlightMaskPanel");
            UIDataTable.AddPanelData<EngineUI>(EngineUI.GuideHandPanel, null, "Guide/GuideHandPanel");

            UIDataTable.AddPanelData<EngineUI>(EngineUI.MaskPanel, null, "Common/MaskPanel", true, 1);

            UIDataTable.AddPanelData<EngineUI>(EngineUI.ColorFadeTransition, null, "Common/ColorFadeTransition", true, 1);
            //SDKUI:Ad
            UIDataTable.AddPanelData<SDKUI>(SDKUI.AdTestPanel, null, "Common/AdTestPanel");
            UIDataTable.AddPanelData<SDKUI>(SDKUI.NativeBannerTestPanel, null, "Common/NativeBannerTestPanel");
            UIDataTable.AddPanelData<SDKUI>(SDKUI.AdDisplayer, null, "Common/AdDisplayer", false, 1);

            UIDataTable.AddPanelData<SDKUI>(SDKUI.FBTestPanel, null, "Common/FBTestPanel");
            UIDataTable.AddPanelData<SDKUI>(SDKUI.FBLoginPanel, null, "Facebook/FBLoginPanel");
            UIDataTable.AddPanelData<SDKUI>(SDKUI.FBLogoutPanel, null, "Facebook/FBLogoutPanel");
            UIDataTable.AddPanelData<SDKUI>(SDKUI.FBPlayerInfoPanel, null, "Facebook/FBPlayerInfoPanel");
            UIDataTable.AddPanelData<SDKUI>(SDKUI.FBRankPanel, null, "Facebook/FBRankPanel");


            UIDataTable.AddPanelData<UIID>(UIID.PopMsgPanel, null, "GamePanel/PopMsgPanel", true, 1);
            UIDataTable.AddPanelData<UIID>(UIID.MessageShowPanel, null, "GamePanel/MessageShowPanel");
            UIDataTable.AddPanelData<UIID>(UIID.ScoreFloatMsgPanel, null, "GamePanel/ScoreFloatMsgPanel");

            // AB mode is turned off here, so every game panel after this point is registered with
            // it off. Moving a line across this call changes the mode its panel gets.
            UIDataTable.SetABMode(false);


            // Each game panel's path repeats its name as both folder and prefab.
            UIDataTable.AddPanelData<UIID>(UIID.GamingPanel, null, "GamingPanel/GamingPanel");
            UIDataTable.AddPanelData<UIID>(UIID.OfflinePanel, null, "OfflinePanel/OfflinePanel");
            UIDataTable.AddPanelData<UIID>(UIID.AttributePanel, null, "AttributePanel/AttributePanel");
            UIDataTable.AddPanelData<UIID>(UIID.PopOutPanel, null, "PopOutPanel/PopOutPanel");
            UIDataTable.AddPanelData<UIID>(UIID.StarGradePanel, null, "StarGradePanel/StarGradePanel");
            UIDataTable.AddPanelData<UIID>(UIID.MyGuidePanel, null, "MyGuidePanel/MyGuidePanel");
            UIDataTable.AddPanelData<UIID>(UIID.PlayerLevelPanel, null, "PlayerLevelPanel/PlayerLevelPanel");
            UIDataTable.AddPanelData<UIID>(UIID.BoxShowPanel, null, "BoxShowPanel/BoxShowPanel");
            UIDataTable.AddPanelData<UIID>(UIID.LevelUpPanel, null, "LevelUpPanel/LevelUpPanel");
        }
    }
}
