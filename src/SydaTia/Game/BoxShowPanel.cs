/*
 * Plays the reward-box reveal: a Spine box arcs upward and grows while a light behind it scales,
 * then it idles and opens. OpenBox picks the reward from the current mission's table id: either a
 * skill card that rises and scales into view, or a run of coin images flying to one point that
 * credit a tenth of total earned coins when the last one lands. Either path ends in EndEvent,
 * which closes the panel, advances the mission and may start a skill guide.
 */
using System.Collections.Generic;
using UnityEngine;
using Ixberex;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class BoxShowPanel : AbstractPanel
    {
        [SerializeField]
        private Text m_RewardText;

        private string m_AnimStr;
        [SerializeField]
        private Button m_OpenBtn;
        [SerializeField]
        private Spine.Unity.SkeletonAnimation m_SpineAnimation;
        [SerializeField]
        private GameObject BoxLight;
        private ProcessFunction ShowCheck;
        private ProcessFunction EndCheck;
        private ProcessFunction ItemCheck;
        private ProcessFunction CoinCheck;

        [SerializeField] GameObject m_Skill000UI;
        [SerializeField] GameObject m_Skill001UI;
        [SerializeField] GameObject m_Skill002UI;
        [SerializeField] GameObject m_Skill003UI;

        private bool IsEnd = false;
        private bool IsClosed = false;

        private GameObject TargetModel;
        /// <summary>
        /// Needs at least five entries, because up to five coins fly, indexed from Count - 1 down
        /// to 0.
        /// </summary>
        [SerializeField] List<GameObject> Coins;
        private int GiftCoin = 0;
        protected override void OnUIInit()
        {
            base.OnUIInit();
            IsEnd = false;
            m_OpenBtn.interactable = false;
            m_AnimStr = "bx_jz";
            // Starting pose; y 220 equals the rise curve at a = 0, so the tween begins without a
            // jump.
            m_SpineAnimation.transform.localScale = Vector3.one;
            m_SpineAnimation.transform.localPosition = new Vector3(0, 220, 0);

            ShowCheck = new ProcessFunction(0f, 0, 1, 0.5f, a => 
            {
                // Parabola in a: 220 at a=0, peak about 364 near a=0.44, and 122 at a=1, so the
                // box rises and settles a little below its start.
                float posy = -759 * a * a + 661 * a + 220;
                BoxLight.transform.localScale = Vector3.Lerp(Vector3.one, Vector3.one * 10, a);
                m_SpineAnimation.transform.localPosition = new Vector3(0, posy, 0);
                m_SpineAnimation.transform.localScale = Vector3.Lerp(Vector3.one, Vector3.one*100,a);
            }, () => 
            {
                PlayAni(0, "bx_idle", true);
                ProcessFunction process = new ProcessFunction(0.1f, () => 
                {
                    OpenBox();
                });
            });
        }
        
        /// <summary>
        /// Each id check looks the current mission up again. Ids 1, 4 and 11 unlock skill entries
        /// 0, 1 and 2, relying on GameData building that list in TDSkill table order; id 0 shows
        /// its card without unlocking; any other id pays coins.
        /// </summary>
        private void OpenBox()
        {
            m_SpineAnimation.state.SetAnimation(0, "bx_open", false);
            IsEnd = true;
            PlayAni(0, "bx_open", false);
            TargetModel = null;
            if (TDMissionTable.GetData(DataClassHandler<GameData>.data.GetCurMissionNum()).id == 0)
            {
                TargetModel = m_Skill000UI;
            }
            if (TDMissionTable.GetData(DataClassHandler<GameData>.data.GetCurMissionNum()).id == 1)
            {
                DataClassHandler<GameData>.data.GetSkillDataList()[0].SetIsOnlock();
                TargetModel = m_Skill001UI;
            }
            if (TDMissionTable.GetData(DataClassHandler<GameData>.data.GetCurMissionNum()).id == 4)
            {
                DataClassHandler<GameData>.data.GetSkillDataList()[1].SetIsOnlock();
                TargetModel = m_Skill002UI;
            }
            if (TDMissionTable.GetData(DataClassHandler<GameData>.data.GetCurMissionNum()).id == 11)
            {
                DataClassHandler<GameData>.data.GetSkillDataList()[2].SetIsOnlock();
                TargetModel = m_Skill003UI;
            }

            if (TargetModel == null)
            {
                TargetModel = Coins[0];
                // Reward is 10% of the total coins earned, truncated. A total of 1234 gives 123.
                BigInteger shownum = DataClassHandler<GameData>.data.GetTotalCoins() / 10;
                m_RewardText.text = "+ " + StringHelper.FormatBigMoney(shownum);
                if (TargetModel == Coins[0])
                {
                    int Frame = 0;
                    // Unity's integer Random.Range excludes the upper bound, so 4 or 5 coins fly.
                    int Count = Random.Range(4, 6);
                    // Runs once per update: every 15th call launches one coin and decrements Count
                    // before indexing, so with Count 5 the coins go out from index 4 down to 0;
                    // the first call after Count reaches 0 stops the spawner.
                    CoinCheck = new ProcessFunction(() => 
                    {
                        Frame++;
                        if (Count <= 0) { CoinCheck.StopKeepUpdate(); }
                        if (Frame % 15 == 0 && Count > 0)
                        {
                            Count--;
                            GameObject Go = Coins[Count];
                            Vector3 StartPos = new Vector3(Random.Range(-80f, 80f), Random.Range(240f, 308f), 0);
                            Go.GetComponent<RectTransform>().localPosition = StartPos;
                            Go.SetActive(true);
                            ProcessFunction pr = new ProcessFunction(0, 0, 1, 0.5f, a =>
                            {
                                Go.GetComponent<RectTransform>().localPosition = Vector3.Lerp(StartPos, new Vector3(-107, 534, 0), a);
                            }, () => 
                            {
                                Go.SetActive(false);
                                // Only the index-0 coin, which is launched last, pays out and ends
                                // the panel, because earlier coins can still be flying once Count
                                // is 0. The payout recomputes a tenth of total coins at landing
                                // time.
                                if (Count == 0 && Coins.IndexOf(Go) == 0)
                                {
                                    BigInteger shownumy = DataClassHandler<GameData>.data.GetTotalCoins() / 10;
                                    PlayerInfoMgr.AddCoins(shownumy);
                                    m_RewardText.text = string.Empty;
                                    EndEvent();
                                }
                            });
                        }
                    }, 0);

                }
            }
            else
            {
                TargetModel.SetActive(true);
                // The card's curve runs 187 at a=0, peaks about 317 near a=0.53 and ends at 216 at
                // a=1, while the card scales from 0.01 to 0.8 for the id 0 card or to 1.8 for the
                // skill cards.
                ItemCheck = new ProcessFunction(0f, 0, 1, 0.5f, a =>
                {
                    float posy = -462 * a * a + 491 * a + 187;
                    TargetModel.transform.localPosition = new Vector3(0, posy, 0);
                    if (TargetModel == m_Skill000UI) { TargetModel.transform.localScale = Vector3.Lerp(Vector3.one * 0.01f, Vector3.one * 0.8f, a); }
                    else if (TargetModel == m_Skill001UI || TargetModel == m_Skill002UI || TargetModel == m_Skill003UI)
                    { TargetModel.transform.localScale = Vector3.Lerp(Vector3.one * 0.01f, Vector3.one * 1.8f, a); }
                }, () => 
                {
                    ProcessFunction pr = new ProcessFunction(2f, () => 
                    {
                        IsClosed = true;
                         EndEvent(); 
                    });
                });
            }
        }

        /// <summary>
        /// The mission id is read after PlayerInfoMgr.AddMissionNumber, so it reflects whatever
        /// mission that call leaves current. Id 1 unlocks the first attribute and fires the
        /// attack-frequency update; ids 2, 5 and 12 open the skill tab, log a guide event and point
        /// the guide at skill button 1, 2 or 3. GameCtrl.IsCanUpdate is set true last.
        /// </summary>
        private void EndEvent()
        {
            CloseSelfPanel();
            PlayerInfoMgr.AddMissionNumber();
            TMonoSingleton<GameCtrl>.S.CreatGrass();
            int curid = TDMissionTable.GetData(DataClassHandler<GameData>.data.GetCurMissionNum()).id;
            if (curid == 1)
            {
                DataClassHandler<GameData>.data.GetAttributeDataList()[0].SetIsUnlock();
                TMonoSingleton<AttributeDataMgr>.S.FireAttackFreqUpdateEvent();
            }
            if (curid == 2)
            {
                // Each guide branch needs an active object tagged GamingPanel that carries a
                // NewGamingPanel component.
                NewGamingPanel gp = GameObject.FindGameObjectWithTag("GamingPanel").GetComponent<NewGamingPanel>();
                gp.OnSkillTabClick();
                TMonoSingleton<DataAnalysisMgr>.S.CustomEvent("GuideShow", "Skill001GuideShow");
                TSingleton<GuideShowControl>.S.ShowGuideByButton(gp.GetSkill1Vec().rectTransform());
            }
            if (curid == 5)
            {
                NewGamingPanel gp = GameObject.FindGameObjectWithTag("GamingPanel").GetComponent<NewGamingPanel>();
                gp.OnSkillTabClick();
                TMonoSingleton<DataAnalysisMgr>.S.CustomEvent("GuideShow", "Skill002GuideShow");
                TSingleton<GuideShowControl>.S.ShowGuideByButton(gp.GetSkill2Vec().rectTransform());
            }
            if (curid == 12)
            {
                TMonoSingleton<DataAnalysisMgr>.S.CustomEvent("GuideShow", "Skill003GuideShow");
                NewGamingPanel gp = GameObject.FindGameObjectWithTag("GamingPanel").GetComponent<NewGamingPanel>();
                gp.OnSkillTabClick();
                TSingleton<GuideShowControl>.S.ShowGuideByButton(gp.GetSkill3Vec().rectTransform());
            }
            TMonoSingleton<GameCtrl>.S.IsCanUpdate = true;
        }
        protected override void OnOpen()
        {
            base.OnOpen();
            PlayAni(0, "bx_jz", false);
        }

        private void PlayAni(int index,string name, bool loop)
        {
            m_SpineAnimation.state.SetAnimation(index, name, loop);
        }
        protected override void OnPanelOpen(params object[] args)
        {
            if(args.Length <= 0)
            {
                return;
            }
        }
    }
}
