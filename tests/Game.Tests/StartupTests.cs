/*
 * Follows the start-up screens and the player-level bar: the logo, the first labels on the game
 * and level panels, gold formatting and tab scrolling, and music and sound switches kept across a
 * restart. It also covers experience filling the bar and level-up rewards paid in gold or weapons.
 * AddExp adds experience to the save and sends OnEXPAdd so the panels refresh. Most tests stop
 * mowing first, so only the experience and coins they add are counted.
 */
using System;
using ChartboostSDK;
using Ixberex;
using SydaTia.Game;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class StartupTests : GameTest
    {
        /// <summary>As mowing adds it.</summary>
        private static void AddExp(int exp)
        {
            Data.AddExpCount(exp);
            TSingleton<EventSystem>.S.Send(EventID.OnEXPAdd);
        }

        [Fact]
        public void StartShowsLogoThenOpensTheGame()
        {
            // The GameMgr object is created directly instead of through StartGame, so the first
            // frame can be checked before the start process finishes.
            new UnityEngine.GameObject("GameMgr").AddComponent<GameMgr>();
            Step(FRAME);
            Assert.NotNull(Panel<NormalPanel>(UIID.LogoPanel));
            Assert.Null(Panel<NewGamingPanel>(UIID.GamingPanel));

            // 0.2 s later the logo is gone. The game shows 0 coins, level 1, an empty bar, mowing
            // on and the guide hand.
            Step(0.2f);
            Assert.Null(Panel<NormalPanel>(UIID.LogoPanel));
            NewGamingPanel gaming = Panel<NewGamingPanel>(UIID.GamingPanel);
            PlayerLevelPanel level = Panel<PlayerLevelPanel>(UIID.PlayerLevelPanel);
            Assert.Equal("0", Find<Text>(gaming, "m_GoldText").text);
            Assert.Equal("LV.1", Find<Text>(level, "m_PlayerLevelText").text);
            Assert.Equal(0, Find<Slider>(level, "m_ExpSlider").value);
            Assert.True(TMonoSingleton<GameCtrl>.S.IsCanUpdate);
            Assert.NotNull(Panel<GuideHandPanel>(EngineUI.GuideHandPanel));

            // After a restart the save already exists, so the guide hand does not open again.
            Restart();
            Assert.NotNull(Panel<NewGamingPanel>(UIID.GamingPanel));
            Assert.Null(Panel<GuideHandPanel>(EngineUI.GuideHandPanel));
        }

        [Fact]
        public void GoldLabelFollowsCoinsAndTabsScrollToTheirPart()
        {
            StartGame();
            TMonoSingleton<GameCtrl>.S.IsCanUpdate = false;
            NewGamingPanel gaming = Panel<NewGamingPanel>(UIID.GamingPanel);
            PlayerInfoMgr.AddCoins(1234);
            Assert.Equal("1.23K", Find<Text>(gaming, "m_GoldText").text);
            // 234 is below 1000, so it is shown without a unit.
            PlayerInfoMgr.AddCoins(-1000);
            Assert.Equal("234", Find<Text>(gaming, "m_GoldText").text);
            // After the panel is disabled and enabled again, its gold label still follows the
            // coins.
            gaming.gameObject.SetActive(false);
            gaming.gameObject.SetActive(true);
            PlayerInfoMgr.AddCoins(1000);
            Assert.Equal("1.23K", Find<Text>(gaming, "m_GoldText").text);

            string[] tabs = { "m_SkillTabBtn", "m_AttributeTabBtn", "m_SettingTabBtn" };
            string[] highlights = { "SkillTabOn", "AttributeTabOn", "SettingTabOn" };
            // Scroll positions for the skill, attribute and setting parts, in tab order.
            float[] positions = { -0.15f, 0.31f, 1.02f };
            Assert.Equal(new[] { true, false, false }, Array.ConvertAll(highlights, name => Find<Image>(gaming, name).gameObject.activeSelf));
            // Visits the tabs in the order attribute, setting, skill. The 0.3 s wait lets each
            // scroll settle, and only the clicked tab's highlight is shown.
            foreach (int tab in new[] { 1, 2, 0 })
            {
                Click(gaming, tabs[tab]);
                Step(0.3f);
                Assert.Equal(positions[tab], Find<ScrollRect>(gaming, "m_ScrollRect").horizontalNormalizedPosition, 3);
                for (int i = 0; i < 3; i++)
                {
                    Assert.Equal(i == tab, Find<Image>(gaming, highlights[i]).gameObject.activeSelf);
                }
            }
        }

        [Fact]
        public void MusicAndSoundSwitchTheirIconsAndTheSettingIsKept()
        {
            StartGame();
            NewGamingPanel gaming = Panel<NewGamingPanel>(UIID.GamingPanel);
            Click(gaming, "m_MusicBtn");
            Assert.False(Find<Image>(gaming, "m_OpenMusic").gameObject.activeSelf);
            Assert.True(Find<Image>(gaming, "m_CloseMusic").gameObject.activeSelf);
            Click(gaming, "m_SoundBtn");
            // Two clicks on the sound button turn sound back on while music stays off. Both
            // settings survive the restart.
            Click(gaming, "m_SoundBtn");
            Assert.True(Find<Image>(gaming, "m_OpenSound").gameObject.activeSelf);
            Assert.False(Find<Image>(gaming, "m_CloseSound").gameObject.activeSelf);

            Restart();
            Assert.False(TMonoSingleton<AudioMgr>.S.isMusicEnable);
            Assert.True(TMonoSingleton<AudioMgr>.S.isSoundEnable);
        }

        [Fact]
        public void ExperienceFillsTheBarAndTheLevelButtonLevelsUp()
        {
            StartGame();
            PlayerLevelPanel level = Panel<PlayerLevelPanel>(UIID.PlayerLevelPanel);
            // About 3.1 s of mowing gives 6 of the 15 experience that level 1 needs. The bar is
            // therefore at 0.4 and the level button stays disabled until the bar fills.
            Step(3.1f);
            Assert.Equal(6 / 15f, Find<Slider>(level, "m_ExpSlider").value, 3);
            Assert.False(Find<Button>(level, "m_GradeLevelBtn").interactable);
            Step(4.5f);
            Assert.Equal(1, Find<Slider>(level, "m_ExpSlider").value);
            TMonoSingleton<GameCtrl>.S.IsCanUpdate = false;

            // Levelling up resets experience to 0, shows LV.2, disables the button again, opens
            // the level-up panel and logs the new rank for analytics.
            string log = CaptureLog(() => Click(level, "m_GradeLevelBtn"));
            Assert.Equal("LV.2", Find<Text>(level, "m_PlayerLevelText").text);
            Assert.Equal("0", PlayerInfoMgr.playerExp.ToString());
            Assert.False(Find<Button>(level, "m_GradeLevelBtn").interactable);
            Assert.NotNull(Panel<LevelUpPanel>(UIID.LevelUpPanel));
            Assert.Contains("CustomEvent RankNum: 2", log);

            Slider bar = Find<Slider>(level, "m_ExpSlider");
            // Once closed, the level panel no longer follows experience, so 5 more points leave
            // the bar at 0.
            TMonoSingleton<UIMgr>.S.ClosePanel(UIID.PlayerLevelPanel);
            Step(FRAME);
            AddExp(5);
            Assert.Equal(0, bar.value);
        }

        [Fact]
        public void LevelUpPaysGoldOrDoubleGoldByAd()
        {
            StartGame();
            TMonoSingleton<GameCtrl>.S.IsCanUpdate = false;
            PlayerInfoMgr.AddCoins(1000);
            AddExp(15);
            PlayerLevelPanel level = Panel<PlayerLevelPanel>(UIID.PlayerLevelPanel);
            Click(level, "m_GradeLevelBtn");
            LevelUpPanel levelUp = Panel<LevelUpPanel>(UIID.LevelUpPanel);
            // This level-up carries no weapon reward.
            Assert.False(Find<Image>(levelUp, "m_WeaponReward").gameObject.activeSelf);
            // 10% of the total coins, plus income 1 x plies 1 x grass 20.
            Click(levelUp, "m_GoldImg/m_GoldClaimBtn");
            Assert.Equal("1120", PlayerInfoMgr.playerCoins.ToString());

            // Another level plus 80 experience fills the bar again for a second level-up.
            Data.AddPlayerLevel();
            AddExp(80);
            Click(level, "m_GradeLevelBtn");
            Click(Panel<LevelUpPanel>(UIID.LevelUpPanel), "m_GoldImg/m_GoldDoubleClaimBtn");
            // Twice (10% of 1120 + 20).
            Assert.Equal("1384", PlayerInfoMgr.playerCoins.ToString());
            Assert.Null(Panel<LevelUpPanel>(UIID.LevelUpPanel));

            // The ad is used up before the click: the plain gold (10% of 1384 + 20) is still paid.
            AddExp(150);
            Click(level, "m_GradeLevelBtn");
            Chartboost.failCaching = true;
            AdDisplayer.Builder().SetRewardID("Reward0").Show("Elsewhere");
            Click(Panel<LevelUpPanel>(UIID.LevelUpPanel), "m_GoldImg/m_GoldDoubleClaimBtn");
            // 10% of 1384 is 138.4, cut to 138. Adding 20 gives 158, and 1384 + 158 = 1542.
            Assert.Equal("1542", PlayerInfoMgr.playerCoins.ToString());
        }

        [Fact]
        public void LevelWithAWeaponRewardUnlocksItAndMayEquipIt()
        {
            StartGame();
            TMonoSingleton<GameCtrl>.S.IsCanUpdate = false;
            NewGamingPanel gaming = Panel<NewGamingPanel>(UIID.GamingPanel);
            PlayerLevelPanel level = Panel<PlayerLevelPanel>(UIID.PlayerLevelPanel);
            // One level plus 40 experience fills the bar. This level-up rewards weapon 2, and
            // claiming it shows that weapon's use button.
            Data.AddPlayerLevel();
            AddExp(40);
            Step(FRAME);
            Click(level, "m_GradeLevelBtn");
            Click(Panel<LevelUpPanel>(UIID.LevelUpPanel), "m_WeaponReward/m_WeaponClaim");
            Assert.Equal(1, Data.GetWeaponDataList()[2].GetIsOnlock());
            Assert.True(Find<Button>(gaming, "Weapon2/m_UseBtn").gameObject.activeSelf);

            // Two more levels and 250 experience lead to a level-up that rewards weapon 4.
            // Equipping it from the reward moves the using button from weapon 0 to weapon 4.
            Data.AddPlayerLevel();
            Data.AddPlayerLevel();
            AddExp(250);
            Step(FRAME);
            Click(level, "m_GradeLevelBtn");
            Click(Panel<LevelUpPanel>(UIID.LevelUpPanel), "m_WeaponReward/m_WeaponEquip");
            Assert.Equal(4, TMonoSingleton<GameCtrl>.S.weaponId);
            Assert.True(Find<Button>(gaming, "Weapon4/m_UsingBtn").gameObject.activeSelf);
            Assert.True(Find<Button>(gaming, "Weapon0/m_UseBtn").gameObject.activeSelf);
        }
    }
}
