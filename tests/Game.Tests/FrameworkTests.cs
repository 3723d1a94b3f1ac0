/*
 * Exercises the framework beneath the gameplay: the ordered start process, tab-separated table
 * loading, saving and reloading progress, arbitrary-size integers and money formatting, the event
 * bus, the timer, the Escape key, analytics logging and the build check. Most tests start the game
 * through the shared base class. They then read either the text captured from Console or the state
 * of the framework singletons.
 */
using System;
using System.IO;
using System.Text;
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class FrameworkTests : GameTest
    {
        [Fact]
        public void StartProcessLoadsEveryTableBeforeTheModules()
        {
            // IndexOf gives -1 for a missing line. Requiring 0 <= environment plus a strict chain
            // therefore makes every later step both present and later than the one before. The
            // last table parsed must appear before module setup begins.
            string log = CaptureLog(StartGame);
            int environment = log.IndexOf("ExecuteNode:InitEnvironmentNode");
            int tables = log.IndexOf("ExecuteNode:LoadTableNode");
            int lastTable = log.IndexOf("Parse Success TDWeapon");
            int modules = log.IndexOf("ExecuteNode:InitModuleNode");
            int login = log.IndexOf("ExecuteNode:LoginNode");
            Assert.True(0 <= environment && environment < tables && tables < lastTable && lastTable < modules && modules < login, log);
            Assert.Equal(4, TDAttributeTable.count);
            Assert.All(new[] { TDAttackFreqTable.count, TDIncomeTable.count, TDSpeedTable.count, TDCritTable.count }, n => Assert.Equal(50, n));
            Assert.Equal(100, TDMissionTable.count);
            Assert.Equal(12, TDPlayerExpTable.count);
            Assert.Equal(16, TDSkillTable.GetData(3).duration);
            Assert.Equal(2, TDWeaponTable.GetData(2).type);
            Assert.Equal("10", TDSpeedTable.GetData(1).unlockCost);
        }

        [Fact]
        public void TableReadsColumnsByNameSkipsUnknownOnesAndKeepsTheFirstOfARepeatedId()
        {
            // The header lists the columns in a different order from the fields and adds Note,
            // which matches no field. Both rows carry Id 7, so the second row is rejected with a
            // log line and the first row's values stay.
            string log = CaptureLog(() => TDMissionTable.Parse(Encoding.UTF8.GetBytes(
                "PliesNumber\tNote\tId\tAllGrassCount\r\n2\tx\t7\t30\r\n3\ty\t7\t40\r\n")));
            Assert.Equal(1, TDMissionTable.count);
            Assert.Equal(30, TDMissionTable.GetData(7).allGrassCount);
            Assert.Equal(2, TDMissionTable.GetData(7).pliesNumber);
            Assert.Contains("Id already exists 7", log);

            TDMission missing = null;
            log = CaptureLog(() => missing = TDMissionTable.GetData(8));
            Assert.Null(missing);
            Assert.Contains("Can't find key 8", log);
        }

        [Fact]
        public void ProgressIsSavedAndLoadedOnTheNextStart()
        {
            StartGame();
            // Mowing is turned off so that only the coin changes made below affect the totals.
            TMonoSingleton<GameCtrl>.S.IsCanUpdate = false;
            PlayerInfoMgr.AddCoins(1234);
            PlayerInfoMgr.AddCoins(-34);
            Data.AddExpCount(7);
            Data.GetAttributeDataList()[0].SetIsUnlock();
            Data.GetAttributeDataList()[0].AddLevel();
            Data.GetWeaponDataList()[3].SetIsOnlock();
            Data.SetWeaponId(3);
            PlayerInfoMgr.AddMissionNumber();
            // After 1.1 s the periodic save has written GameData.json with the spent-down balance.
            Step(1.1f);
            Assert.Contains("\"strCoins\":\"1200\"", File.ReadAllText(Path.Combine(Application.persistentDataPath, "GameData.json")));

            Restart();
            Assert.Equal("1200", PlayerInfoMgr.playerCoins.ToString());
            // The total counts only gains, so it stays at 1234 even though 34 coins were spent.
            Assert.Equal("1234", Data.GetTotalCoins().ToString());
            Assert.Equal("7", PlayerInfoMgr.playerExp.ToString());
            Assert.Equal(1, Data.GetAttributeDataList()[0].GetIsUnlock());
            // Unlocking leaves the level at 1, and one AddLevel takes it to 2.
            Assert.Equal(2, Data.GetAttributeDataList()[0].GetLevel());
            Assert.Equal(1, Data.GetWeaponDataList()[3].GetIsOnlock());
            Assert.Equal(1, Data.GetCurMissionNum());
            Assert.Equal(3, TMonoSingleton<GameCtrl>.S.weaponId);
        }

        [Fact]
        public void BigIntegerKeepsAnySizeAndGoldClampsAtZero()
        {
            // Twenty nines is past the range of long. The sums below carry into a twenty-first
            // digit.
            BigInteger big = new BigInteger("99999999999999999999");
            Assert.Equal("100000000000000000000", (big + 1).ToString());
            Assert.Equal("-99999999999999999998", (-big + 1).ToString());
            Assert.Equal("199999999999999999998", (big * 2).ToString());
            Assert.True(big > 5 && big >= big && -big < 0 && new BigInteger(3) <= 3);
            Assert.Equal(400, BigInteger.ToInt64(new BigInteger(500) - 100));

            GameData data = new GameData { strCoins = "30", totalCoins = "30", strExp = "0" };
            // Coins and experience clamp at zero instead of going negative. The total keeps the 30
            // already earned.
            data.AddGoldCount(-50);
            data.AddExpCount(-5);
            Assert.Equal("0", data.GetCoins().ToString());
            Assert.Equal("30", data.GetTotalCoins().ToString());
            Assert.Equal("0", data.GetExpCount().ToString());
        }

        [Fact]
        public void MoneyIsShortenedWithUnits()
        {
            Assert.Equal("999", StringHelper.FormatBigMoney(999));
            Assert.Equal("1.23K", StringHelper.FormatBigMoney(1234));
            // Digits beyond two decimals are dropped, not rounded: rounding 999999 would give
            // 1000.00K.
            Assert.Equal("999.99K", StringHelper.FormatBigMoney(999999));
            Assert.Equal("5.00M", StringHelper.FormatBigMoney(5000000));
            Assert.Equal("1.50T", StringHelper.FormatBigMoney(1500000000000));
            // After T the units become two-letter codes: aa at 10^15 and ab at 10^18.
            Assert.Equal("1.00aa", StringHelper.FormatBigMoney(new BigInteger("1000000000000000")));
            Assert.Equal("2.00ab", StringHelper.FormatBigMoney(new BigInteger("2000000000000000000")));
            // The bonus format keeps no decimals, so 1999 shows as 1K.
            Assert.Equal("1K", StringHelper.FormatBigBonus(1999));
            Assert.Equal("450", StringHelper.FormatBigBonus(450));
        }

        [Fact]
        public void EventsReachTheirHandlersWithArgumentsUntilUnregistered()
        {
            EventSystem events = TSingleton<EventSystem>.S;
            int calls = 0;
            object received = null;
            OnEvent handler = (key, param) => { calls++; received = param[0]; };
            events.Register(EventID.ShowWeaponId, handler);
            // Registering the same handler a second time returns false and adds no second call,
            // since calls ends at 1.
            Assert.False(events.Register(EventID.ShowWeaponId, handler));
            events.Send(EventID.ShowWeaponId, 4);
            events.Send(EventID.WeaponOnlocl, 5);
            Assert.Equal(1, calls);
            Assert.Equal(4, received);

            events.UnRegister(EventID.ShowWeaponId, handler);
            events.Send(EventID.ShowWeaponId, 6);
            Assert.Equal(1, calls);
        }

        [Fact]
        public void TimerCallsBackOnScaledOrRealTimeTheGivenNumberOfTimes()
        {
            Time.timeScale = 0.5f;
            int scaled = 0, really = 0;
            // With timeScale 0.5, 2.1 s of real time is about 1.05 s of scaled time, giving one
            // scaled call against two real ones. After 4 more seconds each timer has reached its
            // limit of 2 or 3 calls. Each callback receives its call count.
            TMonoSingleton<Timer>.S.Post2Scale(n => scaled = n, 1, 2);
            TMonoSingleton<Timer>.S.Post2Really(n => really = n, 1, 3);
            Step(2.1f);
            Assert.Equal(1, scaled);
            Assert.Equal(2, really);
            Step(4);
            Assert.Equal(2, scaled);
            Assert.Equal(3, really);
        }

        [Fact]
        public void BackKeyClosesTheTopPanelButNotTheMainScreenOrANormalPanel()
        {
            StartGame();
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.StarGradePanel);
            Step(FRAME);
            // Escape leaves the rating panel open.
            Player.PressKey(KeyCode.Escape);
            Step(FRAME);
            StarGradePanel rating = Panel<StarGradePanel>(UIID.StarGradePanel);
            Assert.NotNull(rating);

            rating.CloseSelfPanel();
            Assert.NotNull(Panel<GuideHandPanel>(EngineUI.GuideHandPanel));
            // Four presses close the guide hand, while the game screen and the level panel stay
            // open.
            for (int i = 0; i < 4; i++)
            {
                Player.PressKey(KeyCode.Escape);
                Step(FRAME);
            }
            Assert.Null(Panel<GuideHandPanel>(EngineUI.GuideHandPanel));
            Assert.NotNull(Panel<NewGamingPanel>(UIID.GamingPanel));
            Assert.NotNull(Panel<PlayerLevelPanel>(UIID.PlayerLevelPanel));
        }

        [Fact]
        public void UpgradeIsLoggedForAnalyticsWithItsLevel()
        {
            StartGame();
            Data.GetAttributeDataList()[0].SetIsUnlock();
            // Firing the event refreshes the attribute UI so the newly unlocked button can be
            // clicked. The 100 coins cover the level 1 cost.
            TMonoSingleton<AttributeDataMgr>.S.FireAttackFreqUpdateEvent();
            PlayerInfoMgr.AddCoins(100);
            Step(FRAME);
            string log = CaptureLog(() => Click(Panel<NewGamingPanel>(UIID.GamingPanel), "Attribute0/m_Buttion"));
            Assert.Contains("CustomEvent AttackFreqUpgrade: Lv.2", log);
        }

        [Fact]
        public void SecurityCheckFlagsOnlyAnAlteredBuildAndTheGameGoesOn()
        {
            StartGame();
            Assert.False(TSingleton<SecurityMgr>.S.isBuildAltered);

            // These Application flags are static, so the finally block restores them for the tests
            // that follow.
            Application.genuineCheckAvailable = true;
            Application.genuine = false;
            try
            {
                string log = CaptureLog(TSingleton<SecurityMgr>.S.DoSecurityChecker);
                Assert.True(TSingleton<SecurityMgr>.S.isBuildAltered);
                Assert.Contains("altered", log);
                // One second later the game screen is still open. The check only sets the flag and
                // writes the log line.
                Step(1);
                Assert.NotNull(Panel<NewGamingPanel>(UIID.GamingPanel));
            }
            finally
            {
                Application.genuineCheckAvailable = false;
                Application.genuine = true;
            }
        }
    }
}
