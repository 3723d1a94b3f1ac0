using Ixberex;
using SydaTia.Game;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class StartupTests : GameTest
    {
        [Fact]
        public void StartShowsLogoThenOpensTheGame()
        {
            new UnityEngine.GameObject("GameMgr").AddComponent<GameMgr>();
            Step(FRAME);
            Assert.NotNull(Panel<NormalPanel>(UIID.LogoPanel));
            Assert.Null(Panel<NewGamingPanel>(UIID.GamingPanel));

            Step(0.2f);
            Assert.Null(Panel<NormalPanel>(UIID.LogoPanel));
            NewGamingPanel gaming = Panel<NewGamingPanel>(UIID.GamingPanel);
            PlayerLevelPanel level = Panel<PlayerLevelPanel>(UIID.PlayerLevelPanel);
            Assert.Equal("0", Find<Text>(gaming, "m_GoldText").text);
            Assert.Equal("LV.1", Find<Text>(level, "m_PlayerLevelText").text);
            Assert.Equal(0, Find<Slider>(level, "m_ExpSlider").value);
            Assert.True(TMonoSingleton<GameCtrl>.S.IsCanUpdate);
        }
    }
}
