/*
 * xUnit tests that drive the game's panel manager through the GameTest base. Each test calls
 * StartGame, then opens panels through UIMgr, UIUtils or GuideShowControl. Step advances frames or
 * seconds, and Panel<T> and Find<T> read back panels and their child widgets. The tests pin down
 * the panel lifecycle, error logging, floating messages, the guide hand and the attribute list.
 */
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class UITests : GameTest
    {
        [Fact]
        public void PanelIsCreatedAtOnceOpenedNextFrameReopenedAndDestroyedOnClose()
        {
            StartGame();
            // Adding 1000 coins sets a known balance, so the 120 reward shown below makes the
            // claim total 1000 + 120 = 1120.
            PlayerInfoMgr.AddCoins(1000);
            UIMgr ui = TMonoSingleton<UIMgr>.S;
            ui.OpenPanel(UIID.LevelUpPanel, 0);
            LevelUpPanel panel = Panel<LevelUpPanel>(UIID.LevelUpPanel);
            // The panel already exists under UIRoot straight after OpenPanel but stays inactive
            // until a frame has passed.
            Assert.False(panel.gameObject.activeSelf);
            Assert.Equal("UIRoot", panel.transform.parent.name);
            Step(FRAME);
            Assert.True(panel.gameObject.activeSelf);
            Assert.Equal(" x 120", Find<Text>(panel, "m_GoldImg/m_GoldReward").text);

            // Opening the same id while the panel is still open must return the existing instance
            // rather than build a second one.
            ui.OpenPanel(UIID.LevelUpPanel, 0);
            Step(FRAME);
            Assert.Same(panel, Panel<LevelUpPanel>(UIID.LevelUpPanel));
            // OnUIInit ran once: the claim pays once.
            Click(panel, "m_GoldImg/m_GoldClaimBtn");
            Assert.Equal("1120", PlayerInfoMgr.playerCoins.ToString());
            Assert.Null(Panel<LevelUpPanel>(UIID.LevelUpPanel));
            // Unity's overloaded == reports a destroyed object as null. Assert.Null would fail
            // here because the held reference itself is not null.
            Assert.True(panel == null);
        }

        [Fact]
        public void CachedPanelIsHiddenOnCloseAndReused()
        {
            StartGame();
            UIUtils.ShowFloatingMsg("One");
            FloatMessagePanel first = Panel<FloatMessagePanel>(EngineUI.FloatMessagePanel);
            first.CloseSelfPanel();
            Step(FRAME);
            // first != null shows the panel was not destroyed, unlike LevelUpPanel, and activeSelf
            // false shows it was only hidden.
            Assert.True(first != null && !first.gameObject.activeSelf);
            UIUtils.ShowFloatingMsg("Two");
            Assert.Same(first, Panel<FloatMessagePanel>(EngineUI.FloatMessagePanel));
        }

        [Fact]
        public void UnregisteredOrMissingPanelLogsAnErrorAndOpensNothing()
        {
            StartGame();
            // Both calls run inside one capture, so the log must hold both errors.
            string log = CaptureLog(() =>
            {
                TMonoSingleton<UIMgr>.S.OpenPanel(UIID.PopupPanel);
                TMonoSingleton<UIMgr>.S.OpenPanel(UIID.OfflinePanel);
            });
            Assert.Contains("Panel not registered: PopupPanel", log);
            // The message gives the Resources path where the layout for OfflinePanel was looked
            // up.
            Assert.Contains("Panel layout missing: Resources/UI/Panels/OfflinePanel/OfflinePanel", log);
            Assert.Null(Panel<AbstractPanel>(UIID.PopupPanel));
            Assert.Null(Panel<AbstractPanel>(UIID.OfflinePanel));
        }

        [Fact]
        public void FloatingMessageShowsTheTextThenCloses()
        {
            StartGame();
            UIUtils.ShowFloatingMsg("Max level");
            Step(FRAME);
            FloatMessagePanel panel = Panel<FloatMessagePanel>(EngineUI.FloatMessagePanel);
            Assert.True(panel.gameObject.activeSelf);
            Assert.Equal("Max level", Find<Text>(panel, "m_MessageText").text);
            // Advancing 1.1 seconds is enough for the message panel to close itself.
            Step(1.1f);
            Assert.Null(Panel<FloatMessagePanel>(EngineUI.FloatMessagePanel));
        }

        [Fact]
        public void GuideHandPointsAtTheButtonUntilThatButtonIsClicked()
        {
            StartGame();
            NewGamingPanel gaming = Panel<NewGamingPanel>(UIID.GamingPanel);
            Button settings = Find<Button>(gaming, "m_SettingTabBtn");
            // The hand's world position is expected to equal this local position.
            settings.transform.localPosition = new Vector3(100, 50, 0);
            TSingleton<GuideShowControl>.S.ShowGuideByButton(settings.rectTransform());
            Step(FRAME);
            GuideHandPanel guide = Panel<GuideHandPanel>(EngineUI.GuideHandPanel);
            Assert.Equal(new Vector3(100, 50, 0), Find<Transform>(guide, "m_Hand").position);

            // Clicking a button other than the guided one leaves the hand open; only
            // m_SettingTabBtn closes it.
            Click(gaming, "m_GuideBtn");
            Assert.NotNull(Panel<GuideHandPanel>(EngineUI.GuideHandPanel));
            Click(gaming, "m_SettingTabBtn");
            Assert.Null(Panel<GuideHandPanel>(EngineUI.GuideHandPanel));
        }

        [Fact]
        public void AttributePanelListsTheUnlockedAttributesAndFollowsUpgrades()
        {
            StartGame();
            TMonoSingleton<GameCtrl>.S.IsCanUpdate = false;
            // Four AddLevel calls on the first attribute make it show Lv.5, so its level starts at
            // 1.
            for (int i = 0; i < 4; i++)
            {
                Data.GetAttributeDataList()[0].AddLevel();
            }
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.AttributePanel);
            Step(FRAME);
            AttributePanel panel = Panel<AttributePanel>(UIID.AttributePanel);
            Transform content = Find<Transform>(panel, "m_ListView/m_Content");
            // Only two attribute rows exist, one per unlocked attribute, in list order.
            Assert.Equal(2, content.childCount);
            Assert.Equal("Lv.5", Find<Text>(content.GetChild(0), "m_Level").text);
            Assert.Equal("AttackFreq+2.8", Find<Text>(content.GetChild(0), "m_EffecDes").text);
            Assert.Equal("24", Find<Text>(content.GetChild(0), "m_UpgradeCost").text);
            Assert.Equal("Income+1", Find<Text>(content.GetChild(1), "m_EffecDes").text);

            // The row updates in place after the Income event, without reopening the panel.
            Data.GetAttributeDataList()[1].AddLevel();
            TMonoSingleton<AttributeDataMgr>.S.OnTriggerAttributeEvent("Income");
            Assert.Equal("Lv.2", Find<Text>(content.GetChild(1), "m_Level").text);
            Assert.Equal("12", Find<Text>(content.GetChild(1), "m_UpgradeCost").text);
        }
    }
}
