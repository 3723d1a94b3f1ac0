/*
 * Plays the mowing loop and the upgrade, skill, weapon, box and bonus-offer screens through the
 * game panel, clicking buttons by path and checking labels, saved data and coin events.
 * Start(mowing) boots the game, sets whether GameCtrl keeps cutting, and caches the game panel in
 * m_Gaming, which Label and Shown read from. Tests that need steady numbers pass false and switch
 * mowing on only while they measure it. Coins are read from PlayerInfoMgr and saved state from the
 * GameData behind Data.
 */
using System.Collections.Generic;
using System.IO;
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class GameplayTests : GameTest
    {
        /// <summary>
        /// Set by Start and null before it runs, so Label and Shown work only after a Start call.
        /// </summary>
        private NewGamingPanel m_Gaming;

        private void Start(bool mowing)
        {
            StartGame();
            TMonoSingleton<GameCtrl>.S.IsCanUpdate = mowing;
            m_Gaming = Panel<NewGamingPanel>(UIID.GamingPanel);
        }

        private string Label(string path)
        {
            return Find<Text>(m_Gaming, path).text;
        }

        /// <summary>
        /// Uses activeSelf, not activeInHierarchy, so an element counts as shown even when one of
        /// its parents is hidden.
        /// </summary>
        private bool Shown(string path)
        {
            return Find<Transform>(m_Gaming, path).gameObject.activeSelf;
        }

        [Fact]
        public void MowingCutsAtAttackTimesSpeedUntilTheMissionEnds()
        {
            Start(true);
            // The first mission takes about 10 s, so halfway through 9 or 10 coins have arrived,
            // depending on which frames the cuts land on.
            Step(5);
            Assert.InRange(BigInteger.ToInt64(PlayerInfoMgr.playerCoins), 9, 10);
            Assert.Null(Panel<BoxShowPanel>(UIID.BoxShowPanel));
            // By 10.2 s the mission has ended: 20 coins, 20 experience, mowing stopped and the box
            // panel open.
            Step(5.2f);
            Assert.Equal("20", PlayerInfoMgr.playerCoins.ToString());
            Assert.Equal("20", PlayerInfoMgr.playerExp.ToString());
            Assert.False(TMonoSingleton<GameCtrl>.S.IsCanUpdate);
            Assert.NotNull(Panel<BoxShowPanel>(UIID.BoxShowPanel));
        }

        [Fact]
        public void CutPaysIncomeDoubledOnCritAndMultipliedByRunningSkills()
        {
            Start(false);
            List<string> pays = new List<string>();
            TSingleton<EventSystem>.S.Register(EventID.OnCoinsAdd, (key, param) => pays.Add(param[0].ToString()));
            // Two levels raise income to 3 per cut.
            Data.GetAttributeDataList()[1].AddLevel();
            Data.GetAttributeDataList()[1].AddLevel();
            TMonoSingleton<GameCtrl>.S.IsCanUpdate = true;
            Step(3);
            Assert.All(pays, pay => Assert.Equal("3", pay));

            // Forty-nine AddLevel calls take the fourth attribute from level 1 to level 50.
            for (int i = 1; i < 50; i++)
            {
                Data.GetAttributeDataList()[3].AddLevel();
            }
            // While the first skill counts down, each pay doubles to 6, and a crit doubles it
            // again to 12. The fixed seed makes the crit rolls repeatable, so both values appear
            // within the 5 s.
            Data.GetSkillDataList()[0].SetColdTime(5);
            RandomHelper.seed = 1;
            pays.Clear();
            Step(5);
            Assert.All(pays, pay => Assert.Contains(pay, new[] { "6", "12" }));
            Assert.Contains("6", pays);
            Assert.Contains("12", pays);
        }

        [Fact]
        public void BoxAfterTheFirstMissionShowsTheBaseSkillThenTheNextMissionBegins()
        {
            Start(true);
            // At 10.5 s the first mission has ended and the box is open.
            Step(10.5f);
            BoxShowPanel box = Panel<BoxShowPanel>(UIID.BoxShowPanel);
            Step(1);
            Assert.True(Find<Image>(box, "m_Skill000UI").gameObject.activeSelf);
            // After 1 s the box shows the base skill icon and plays its opening animation.
            Assert.Equal("bx_open", Find<Spine.Unity.SkeletonAnimation>(box, "m_SpineAnimation").state.GetCurrent(0).AnimationName);
            // Two more seconds close the box and start mission 1. The first attribute is unlocked,
            // no skill is, and mowing resumes.
            Step(2);
            Assert.Null(Panel<BoxShowPanel>(UIID.BoxShowPanel));
            Assert.Equal(1, Data.GetCurMissionNum());
            Assert.Equal(1, Data.GetAttributeDataList()[0].GetIsUnlock());
            Assert.All(Data.GetSkillDataList(), skill => Assert.Equal(0, skill.GetIsOnlock()));
            Assert.True(TMonoSingleton<GameCtrl>.S.IsCanUpdate);
            // No coins from this box: only mowing has resumed.
            Assert.InRange(BigInteger.ToInt64(PlayerInfoMgr.playerCoins), 20, 22);
        }

        [Fact]
        public void BoxUnlocksASkillOnItsMissionAndPaysCoinsOnOthers()
        {
            Start(false);
            // Moving to mission 1 makes the box unlock the first skill, shown as m_Skill001UI.
            PlayerInfoMgr.AddMissionNumber();
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.BoxShowPanel);
            Step(1);
            Assert.True(Find<Image>(Panel<BoxShowPanel>(UIID.BoxShowPanel), "m_Skill001UI").gameObject.activeSelf);
            // After 2.5 s the box has closed, skill 0 is unlocked and mission 2 has begun.
            Step(2.5f);
            Assert.Equal(1, Data.GetSkillDataList()[0].GetIsOnlock());
            Assert.Equal(2, Data.GetCurMissionNum());
            // Mission 2 guides to the first skill button.
            Assert.Equal(-0.15f, Find<ScrollRect>(m_Gaming, "m_ScrollRect").horizontalNormalizedPosition, 3);
            // Clicking the guided skill button closes the guide hand.
            Click(m_Gaming, "Skill1/m_Button");
            Assert.Null(Panel<GuideHandPanel>(EngineUI.GuideHandPanel));

            TMonoSingleton<GameCtrl>.S.IsCanUpdate = false;
            // Adds exactly the amount that brings total coins to 1000, so the box reward is 100, a
            // tenth of that total.
            PlayerInfoMgr.AddCoins(1000 - BigInteger.ToInt64(Data.GetTotalCoins()));
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.BoxShowPanel);
            Step(1);
            Assert.Equal("+ 100", Find<Text>(Panel<BoxShowPanel>(UIID.BoxShowPanel), "m_RewardText").text);
            List<string> pays = new List<string>();
            TSingleton<EventSystem>.S.Register(EventID.OnCoinsAdd, (key, param) => pays.Add(param[0].ToString()));
            Step(3);
            // The first coin event after registering is the box payment. The mission then advances
            // to 3 and the box closes.
            Assert.Equal("100", pays[0]);
            Assert.Equal(3, Data.GetCurMissionNum());
            Assert.Null(Panel<BoxShowPanel>(UIID.BoxShowPanel));
        }

        [Fact]
        public void AttributeUpgradePaysItsCostAndShowsTheNextLevel()
        {
            Start(false);
            Data.GetAttributeDataList()[0].SetIsUnlock();
            TMonoSingleton<AttributeDataMgr>.S.FireAttackFreqUpdateEvent();
            PlayerInfoMgr.AddCoins(100);
            Step(FRAME);
            Click(m_Gaming, "Attribute0/m_Buttion");
            // Level 1 costs 10 coins. The next cost is 12 and attack rises to 2.2/s, while
            // attribute 1 stays covered.
            Assert.Equal("90", PlayerInfoMgr.playerCoins.ToString());
            Assert.Equal("Lv.2", Label("Attribute0/m_Level"));
            Assert.Equal("12", Label("Attribute0/m_UpgradeCost"));
            Assert.Equal("Attack 2.2/s", Label("Attribute0/m_EffectText"));
            Assert.False(Shown("Attribute0/m_BlackImg"));
            Assert.True(Shown("Attribute1/m_BlackImg"));
        }

        [Fact]
        public void NextAttributeUnlocksAtThePreviousOnesLevelAndMaxLevelFreezes()
        {
            Start(false);
            AttributeData attack = Data.GetAttributeDataList()[0];
            PlayerInfoMgr.AddCoins(10000000);
            Step(FRAME);
            // A locked item's black image covers its buttons.
            Assert.False(Player.Click(Find<Button>(m_Gaming, "Attribute0/m_Buttion")));
            // The blocked click leaves the level at 1.
            Assert.Equal(1, attack.GetLevel());

            // Three AddLevel calls bring the attack attribute to 4. The click below makes it 5,
            // which unlocks attribute 1.
            attack.SetIsUnlock();
            for (int i = 1; i < 4; i++)
            {
                attack.AddLevel();
            }
            TMonoSingleton<AttributeDataMgr>.S.FireAttackFreqUpdateEvent();
            Click(m_Gaming, "Attribute0/m_Buttion");
            Assert.False(Shown("Attribute1/m_BlackImg"));
            Assert.Equal(1, Data.GetAttributeDataList()[1].GetIsUnlock());
            Click(m_Gaming, "Attribute1/m_Buttion");
            // Attribute 1 at level 2 is not enough to open attribute 2, so its black image still
            // covers the button.
            Assert.True(Shown("Attribute2/m_BlackImg"));
            Assert.False(Player.Click(Find<Button>(m_Gaming, "Attribute2/m_Buttion")));
            Assert.Equal(1, Data.GetAttributeDataList()[2].GetLevel());

            // The loop runs i from 5 to 48, adding 44 levels for 49 in all. The click then reaches
            // the maximum of 50, which disables the button and hides the ad offer.
            for (int i = 5; i < 49; i++)
            {
                attack.AddLevel();
            }
            Step(FRAME);
            Click(m_Gaming, "Attribute0/m_Buttion");
            Step(FRAME);
            Assert.Equal("Lv.50", Label("Attribute0/m_Level"));
            Assert.Equal("Attack Max/s", Label("Attribute0/m_EffectText"));
            Assert.False(Find<Button>(m_Gaming, "Attribute0/m_Buttion").interactable);
            Assert.False(Shown("Attribute0/m_FreeAdReward"));
        }

        [Fact]
        public void ShortOfCoinsAnAdGivesALevelAndTheSecondAdAsksForARating()
        {
            Start(false);
            AttributeData attack = Data.GetAttributeDataList()[0];
            attack.SetIsUnlock();
            TMonoSingleton<AttributeDataMgr>.S.FireAttackFreqUpdateEvent();
            Step(FRAME);
            // With 0 coins the level 1 upgrade can be neither bought nor taken by ad.
            Assert.False(Find<Button>(m_Gaming, "Attribute0/m_Buttion").interactable);
            Assert.False(Shown("Attribute0/m_FreeAdReward"));

            // At level 2 the ad button appears. The two ad clicks raise the level from 2 to 4
            // without spending coins.
            attack.AddLevel();
            Step(FRAME);
            Click(m_Gaming, "Attribute0/m_FreeAdReward");
            Click(m_Gaming, "Attribute0/m_FreeAdReward");
            Assert.Equal(4, attack.GetLevel());
            Assert.Equal("0", PlayerInfoMgr.playerCoins.ToString());
            // The rating request comes between 4.8 and 5.1 s after the second ad.
            Step(4.8f);
            Assert.Null(Panel<StarGradePanel>(UIID.StarGradePanel));
            Step(0.3f);
            StarGradePanel rating = Panel<StarGradePanel>(UIID.StarGradePanel);
            string log = CaptureLog(() => Click(rating, "m_RateBtn"));
            // The rate button logs its store link and closes the panel. A third ad then brings no
            // new request within 6 s.
            Assert.Contains("OpenURL: market://details?id=", log);
            Assert.Null(Panel<StarGradePanel>(UIID.StarGradePanel));

            Click(m_Gaming, "Attribute0/m_FreeAdReward");
            Step(6);
            Assert.Null(Panel<StarGradePanel>(UIID.StarGradePanel));
        }

        [Fact]
        public void RatingIsNotAskedWhileTheAppIsOffline()
        {
            Start(false);
            // With the app offline, the same two ads bring no rating panel.
            AppConfig.S.isAppOnline = false;
            Data.GetAttributeDataList()[0].SetIsUnlock();
            Data.GetAttributeDataList()[0].AddLevel();
            TMonoSingleton<AttributeDataMgr>.S.FireAttackFreqUpdateEvent();
            Step(FRAME);
            Click(m_Gaming, "Attribute0/m_FreeAdReward");
            Click(m_Gaming, "Attribute0/m_FreeAdReward");
            Step(6);
            Assert.Null(Panel<StarGradePanel>(UIID.StarGradePanel));
        }

        [Fact]
        public void SkillRunsForItsDurationAfterAnAdWithItsCountdown()
        {
            Start(false);
            Assert.False(Find<Button>(m_Gaming, "Skill1/m_Button").interactable);
            // Waiting 1.1 s on each side of the unlock lets the periodic save write it, as the
            // parsed GameData.json confirms.
            Step(1.1f);
            Data.GetSkillDataList()[0].SetIsOnlock();
            Step(1.1f);
            string saved = File.ReadAllText(Path.Combine(Application.persistentDataPath, "GameData.json"));
            Assert.Equal(1, JsonUtility.FromJson<GameData>(saved).GetSkillDataList()[0].GetIsOnlock());
            Click(m_Gaming, "Skill1/m_Button");
            // The click starts a 10 s countdown that disables the button and counts one skill in
            // cool-down. Three seconds later it reads 7, and by 10.1 s the label is blank and the
            // button usable again.
            Assert.Equal("10", Label("Skill1/m_ColdTimeText"));
            Assert.False(Find<Button>(m_Gaming, "Skill1/m_Button").interactable);
            Assert.Equal(1, Data.GetInCDSkillList());
            Step(3);
            Assert.Equal("7", Label("Skill1/m_ColdTimeText"));
            Step(7.1f);
            Assert.Equal("", Label("Skill1/m_ColdTimeText"));
            Assert.True(Find<Button>(m_Gaming, "Skill1/m_Button").interactable);
            Assert.Equal(0, Data.GetInCDSkillList());
        }

        [Fact]
        public void ThirdSkillTintsTheGoldLabelForSixteenSeconds()
        {
            Start(false);
            Data.GetSkillDataList()[2].SetIsOnlock();
            Click(m_Gaming, "Skill3/m_Button");
            // A blue channel below 1 marks the tint. It is still there at 15.8 s and gone by 16.1
            // s.
            Assert.NotEqual(1, Find<Text>(m_Gaming, "m_GoldText").color.b);
            Step(15.8f);
            Assert.NotEqual(1, Find<Text>(m_Gaming, "m_GoldText").color.b);
            Step(0.3f);
            Assert.Equal(1, Find<Text>(m_Gaming, "m_GoldText").color.b);
        }

        [Fact]
        public void WeaponIsUsedOnceUnlockedByItsAdsOrShowsItsLevel()
        {
            Start(false);
            Find<Transform>(m_Gaming, "Weapon1").gameObject.SetActive(false);
            Find<Transform>(m_Gaming, "Weapon1").gameObject.SetActive(true);
            // Weapon 2 stays locked until player level 3.
            Assert.Equal("Unlock Lv.3", Find<Button>(m_Gaming, "Weapon2/m_LvBtn").GetComponentInChildren<Text>().text);
            // Each ad click advances the counter out of 3, and the use button appears only after
            // the third.
            for (int i = 1; i <= 3; i++)
            {
                Assert.False(Shown("Weapon1/m_UseBtn"));
                Click(m_Gaming, "Weapon1/m_ADnumBtn");
                Assert.Equal(i + "/3", Find<Button>(m_Gaming, "Weapon1/m_ADnumBtn").GetComponentInChildren<Text>().text);
            }
            Assert.True(Shown("Weapon1/m_UseBtn"));
            // Equipping weapon 1 swaps the use and using buttons between weapons 1 and 0.
            Click(m_Gaming, "Weapon1/m_UseBtn");
            Assert.Equal(1, TMonoSingleton<GameCtrl>.S.weaponId);
            Assert.True(Shown("Weapon1/m_UsingBtn"));
            Assert.True(Shown("Weapon0/m_UseBtn"));
            Assert.False(Shown("Weapon0/m_UsingBtn"));
        }

        [Fact]
        public void BonusOfferPaysByAdAndHidesAfterItsShake()
        {
            Start(false);
            PlayerInfoMgr.AddCoins(1000);
            float waited = 0;
            // Polls frame by frame for up to 76 s until the first offer shows.
            while (!Shown("m_BonusButton") && waited < 76)
            {
                Player.Step(FRAME);
                waited += FRAME;
            }
            // The first offer appears between 45 and 75 s after start.
            Assert.InRange(waited, 44.5f, 75.1f);
            // 30% of the total coins, plus plies 1 x grass 20.
            Assert.Equal("320", Find<Button>(m_Gaming, "m_BonusButton").GetComponentInChildren<Text>().text);
            Click(m_Gaming, "m_BonusButton");
            // Claiming adds the 320 coins and hides the offer label.
            Assert.Equal("1320", PlayerInfoMgr.playerCoins.ToString());
            Assert.False(Find<Text>(m_Gaming, "m_BonusButton/m_BonusGetLabel").gameObject.activeInHierarchy);

            while (!Shown("m_BonusButton") && waited < 152)
            {
                Player.Step(FRAME);
                waited += FRAME;
            }
            // Once the next offer shows, it stays up through 19.8 s, and its label is hidden by
            // 20.1 s.
            Step(19.8f);
            Assert.True(Shown("m_BonusButton"));
            Step(0.3f);
            Assert.False(Find<Text>(m_Gaming, "m_BonusButton/m_BonusGetLabel").gameObject.activeInHierarchy);
        }

        [Fact]
        public void BonusOfferRunsOneChainOnAnyTotalAndStopsWhenTheScreenCloses()
        {
            Start(false);
            // Starts from 10^20 coins, far beyond the range of long.
            PlayerInfoMgr.AddCoins(new BigInteger("100000000000000000000"));
            Text label = Find<Text>(m_Gaming, "m_BonusButton/m_BonusGetLabel");
            // Two more opens of the already open game panel.
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.GamingPanel);
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.GamingPanel);
            // The label is cleared so that any later text means an offer was shown.
            label.text = "";
            // Opened three times, one chain: an offer 45 to 75 seconds on, the next as long after it.
            int offers = 0;
            // Runs 89 s. The first offer falls between 45 and 75 s and the next cannot come before
            // 90 s, so exactly one should appear.
            for (int i = 0; i < 89 * 30; i++)
            {
                Player.Step(FRAME);
                if (label.text != "")
                {
                    // 30% of the total coins, plus 20.
                    Assert.Equal("30ab", label.text);
                    label.text = "";
                    offers++;
                }
            }
            Assert.Equal(1, offers);

            // With the game panel closed, 75 s pass and no offer is shown.
            TMonoSingleton<UIMgr>.S.ClosePanel(UIID.GamingPanel);
            Step(75);
            Assert.Equal("", label.text);
        }
    }
}
