/*
 * Drives the main in-game panel: skill, attribute and weapon buttons in a horizontally scrolling
 * view with three tabs, the coin counter and a timed ad bonus. Init binds skill and attribute
 * buttons by reflection to public OnClick methods named after each button. Tab buttons scroll the
 * view, and scroll changes highlight the matching tab. The coin label updates on OnCoinsAdd events
 * while enabled and pulses in scale, with a bigger pulse for a short time after skill 3. Opening
 * starts a self-rescheduling timer that offers a coin bonus for watching a rewarded ad, and
 * closing cancels it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Ixberex;
using System.Reflection;
using UnityEngine.Events;
using System.Collections.Generic;
using DG.Tweening;

namespace SydaTia.Game
{
	public class NewGamingPanel : AbstractPanel {

        [SerializeField]
        private Button m_SkillTabBtn;
        [SerializeField]
        private Button m_AttributeTabBtn;
        [SerializeField]
        private Button m_SettingTabBtn;
        [SerializeField]
        private Image[] m_TabListImg;
        [SerializeField]
        private ScrollRect m_ScrollRect;
        [SerializeField]
        private SkillItemBtn[] m_SkillBtns;
        [SerializeField]
        private Text m_GoldText;//顶部总金币
        private float goldSize;
        [SerializeField]
        private Button m_BonusButton;//金币提示按钮组
        [SerializeField]
        private Text m_BonusGetLabel;
        [SerializeField]
        private Button m_GuideBtn;
        [SerializeField]
        private Button m_Guide2Btn;
        [SerializeField]
        private Button m_Guide3Btn;
        [SerializeField]
        private AttributeItemBtn[] m_AttributeBtns;
        [SerializeField]
        private WeaponItemBtn[] m_WeaponItemBtns;//武器界面
        [SerializeField]
        private Button m_MusicBtn;
        [SerializeField]
        private Image m_OpenMusic;
        [SerializeField]
        private Image m_CloseMusic;
        [SerializeField]
        private Button m_SoundBtn;
        [SerializeField]
        private Image m_OpenSound;
        [SerializeField]
        private Image m_CloseSound;

        /// <summary>
        /// Bonus amount set by DoShowBonus and paid by ADGetBouns; it keeps the last offered value.
        /// </summary>
        private BigInteger m_BonusNum;

        private bool isShowSkillADFree;//防止多次叠加

        protected override void OnUIInit()
        {
            // Each skill button gets its index, then a listener for the public method named
            // OnClick plus the button's GameObject name, e.g. a button named Skill1 calls
            // OnClickSkill1. GetMethod(string) only finds public methods, and a button with no
            // matching method gets no listener.
            for(int  i = 0; i < m_SkillBtns.Length; i++)
            {
                m_SkillBtns[i].InitSkillData(i);
                MethodInfo mInfo = GetType().GetMethod(string.Format("OnClick{0}", m_SkillBtns[i].name));
                if (mInfo != null)
                {
                    // mInfo is declared inside the loop, so each closure keeps its own method.
                    m_SkillBtns[i].Button.onClick.AddListener(delegate () {
                        mInfo.Invoke(this, null);
                    });
                }
            }

            for(int  i = 0; i < m_AttributeBtns.Length; i++)
            {
                // Same binding for attributes, e.g. a button named Attribute0 calls
                // OnClickAttribute0.
                m_AttributeBtns[i].InitAttributeData(i);
                MethodInfo mInfo = GetType().GetMethod(string.Format("OnClick{0}", m_AttributeBtns[i].name));

                if (mInfo != null)
                {
                    m_AttributeBtns[i].Button.onClick.AddListener(delegate () {
                        mInfo.Invoke(this, null);
                    });
                }
            }

            for(int i = 0; i < m_WeaponItemBtns.Length; i++)
            {
                // Weapon slots bind their own buttons; here they only get their index.
                m_WeaponItemBtns[i].InitWeaponData(i);
            }

            m_ScrollRect.onValueChanged.AddListener(UpdateScrollUI);
            m_BonusButton.onClick.AddListener(ADGetBouns);
            m_SkillTabBtn.onClick.AddListener(OnSkillTabClick);
            m_AttributeTabBtn.onClick.AddListener(OnAttributeTabClick);
            m_SettingTabBtn.onClick.AddListener(OnSettingTabClick);
            m_MusicBtn.onClick.AddListener(MusicCtrl);
            m_SoundBtn.onClick.AddListener(SoundCtrl);
            isShowSkillADFree = false;
            // Default scale for the coin pulse; OnClickSkill3 raises it for a while.
            goldSize = 1.1f;
        }

        // The gold label follows coin changes while the panel is enabled.
        private void OnEnable()
        {
            TSingleton<EventSystem>.S.Register<EventID>(EventID.OnCoinsAdd, UpdateGoldtext);
        }

        private void OnDisable()
        {
            TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.OnCoinsAdd, UpdateGoldtext);
        }

        public override BackKeyCodeResult OnBackKeyDown()
        {
            return BackKeyCodeResult.PROCESS_AND_BLOCK;
        }

        protected override void OnOpen()
        {
            base.OnOpen();
            // Shown unformatted here, while coin events write it through FormatBigMoney.
            m_GoldText.text = PlayerInfoMgr.playerCoins.ToString();

            // First bonus offer comes 45 to 75 units after opening; DoShowBonus then reschedules
            // itself. An open drops the chain of an earlier open, and OnClose ends it.
            int v = RandomHelper.Range(45, 75);
            TMonoSingleton<Timer>.S.Cancel(DoShowBonus);
            TMonoSingleton<Timer>.S.Post2Scale(DoShowBonus, v, 1);

            // The guide is shown once: the saved flag is set right after, so later opens skip it.
            if (DataClassHandler<GameData>.data.GetIsOnlockGuide() <= 0)
            {
                TSingleton<GuideShowControl>.S.ShowGuideByButton(m_GuideBtn.rectTransform());
                DataClassHandler<GameData>.data.SetIsOnLockGuide();
            }
        }

        protected override void OnClose()
        {
            base.OnClose();
            TMonoSingleton<Timer>.S.Cancel(DoShowBonus);
        }

        /// <summary>
        /// Targets traced through UpdateScrollUI: 0.31 falls in tab 1, -0.15 is below 0.17 so tab
        /// 0, and 1.02 is at or above 0.95 so tab 2.
        /// </summary>
        public void OnAttributeTabClick()
        {
            m_ScrollRect.DoScrollHorizontal(0.31f, 0.25f);
        }

        public void OnSkillTabClick()
        {
            m_ScrollRect.DoScrollHorizontal(-0.15f, 0.25f);
        }

        public void OnSettingTabClick()
        {
            m_ScrollRect.DoScrollHorizontal(1.02f, 0.25f);
        }

        /// <summary>
        /// Indexes 0 to 2 of the skill buttons, so the array needs at least three entries.
        /// </summary>
        public Button GetSkill1Vec()
        {
            return m_SkillBtns[0].Button;
        }

        public Button GetSkill2Vec()
        {
            return m_SkillBtns[1].Button;
        }

        public Button GetSkill3Vec()
        {
            return m_SkillBtns[2].Button;
        }

        private void UpdateScrollUI(Vector2 arg0)
        {
            // Ranges: below 0.17 is tab 0, from 0.17 up to 0.95 is tab 1, and 0.95 and above is
            // tab 2.
            if(m_ScrollRect.horizontalNormalizedPosition < 0.17f)
            {
                SetTabState(0);
            }
            else if(m_ScrollRect.horizontalNormalizedPosition < 0.95f)
            {
                SetTabState(1);
            }
            else
            {
                SetTabState(2);
            }
        }

        private void SetTabState(int v)
        {
            // Exactly one tab image is shown when v is a valid index; an out-of-range v hides them
            // all.
            for(int i = 0; i < m_TabListImg.Length; i++)
            {
                if(i == v)
                {
                    m_TabListImg[i].gameObject.SetActive(true);
                }
                else
                {
                    m_TabListImg[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Skills start only when the Reward0 ad is ready; otherwise the click does nothing.
        /// </summary>
        public void OnClickSkill1()
        {
            if (TSingleton<AdsMgr>.S.GetAdInterface("Reward0").isAdReady)
            {
                m_SkillBtns[0].StartADSkill();
                TMonoSingleton<DataAnalysisMgr>.S.CustomEvent("OnClickSkill", "1");
            }
        }

        public void OnClickSkill2()
        {
            if (TSingleton<AdsMgr>.S.GetAdInterface("Reward0").isAdReady)
            {
                m_SkillBtns[1].StartADSkill();
                TMonoSingleton<DataAnalysisMgr>.S.CustomEvent("OnClickSkill", "2");
            }
        }

        public void OnClickSkill3()
        {
            if (TSingleton<AdsMgr>.S.GetAdInterface("Reward0").isAdReady)
            {
                m_SkillBtns[2].StartADSkill();
                TMonoSingleton<DataAnalysisMgr>.S.CustomEvent("OnClickSkill", "3");
                // Skill 3 also tints the coin label and enlarges its pulse from 1.1 to 1.3; the
                // timer callback restores both after 16 timer units.
                m_GoldText.color =new Color(1.0f, 0.87058824f, 0.36078432f, 1.0f);
                goldSize = 1.3f;
                TMonoSingleton<Timer>.S.Post2Scale(delegate (int v) {
                    m_GoldText.color = Color.white;
                    goldSize = 1.1f;
                }, 16, 1);
            }
        }

        public void OnClickAttribute0()
        {
            m_AttributeBtns[0].UpgradeAttribute();
        }

        public void OnClickAttribute1()
        {
            m_AttributeBtns[1].UpgradeAttribute();
        }

        public void OnClickAttribute2()
        {
            m_AttributeBtns[2].UpgradeAttribute();
        }

        public void OnClickAttribute3()
        {
            m_AttributeBtns[3].UpgradeAttribute();
        }

        private void UpdateGoldtext(int key, object[] param)
        {
            // Each OnCoinsAdd rewrites the full balance rather than adding the change.
            m_GoldText.text = StringHelper.FormatBigMoney(PlayerInfoMgr.playerCoins);
            SetGoldSize(goldSize);
        }

        private void SetGoldSize(float size)
        {
            // A pulse starts only from a scale of exactly one, so events during a pulse do not
            // stack tweens: the label scales up to size over 0.1 s, then back to 1 over 0.1 s.
            if (m_GoldText.transform.localScale == Vector3.one)
            {
                m_GoldText.transform.DOScale(size, 0.1f).OnComplete(delegate () {
                    m_GoldText.transform.DOScale(1f, 0.1f);
                });
            }
        }

        void DoShowBonus(int v)
        {
			// With no ad ready this round offers nothing, but the next round is still scheduled
			// below.
			if (TSingleton<AdsMgr>.S.GetAdInterface("Reward0").isAdReady)
			{
                TDMission missionTable = TDMissionTable.GetData(DataClassHandler<GameData>.data.GetCurMissionNum());
                // Bonus = 30% of total coins, truncated, plus pliesNumber * allGrassCount; e.g.
                // 1000 coins, 3 plies, 50 grass gives 300 + 150 = 450.
                m_BonusNum = DataClassHandler<GameData>.data.GetTotalCoins() * 3 / 10
                    + missionTable.pliesNumber * missionTable.allGrassCount;
                // The amount is stored so ADGetBouns pays what the label showed.
                m_BonusGetLabel.text = StringHelper.FormatBigBonus(m_BonusNum);
                m_BonusButton.gameObject.SetActive(true);
                ShowBounsAnim();
            }

            // Rescheduling here keeps the chain going until OnClose or the next OnOpen cancels it.
            int n = RandomHelper.Range(45, 75);
            TMonoSingleton<Timer>.S.Post2Scale(DoShowBonus, n, 1);
        }

        void ShowBounsAnim()
        {
            // Shakes up to 10 degrees about z for 20 seconds with 20 vibrations, then hides the
            // button, so each offer lasts as long as the shake.
            m_BonusButton.transform
                .DOShakeRotation(20f, new Vector3(0, 0, 10), 20, 90)
                .OnComplete(OnAnimComplete);
        }

        //摇晃动画播放完之后执行
        void OnAnimComplete()
        {
            m_BonusButton.gameObject.SetActive(false);
        }

        void ADGetBouns()
        {
            AdDisplayer.Builder()
                .SetOnAdShowResultCallback((bool isShowSuccess, bool isRewardSuccess, string rewardID) =>
                {
                    if (isShowSuccess && isRewardSuccess)
                    {
                        // Pays m_BonusNum from the latest DoShowBonus round; on a failed or
                        // skipped ad the button stays until the shake ends.
                        PlayerInfoMgr.AddCoins(m_BonusNum);
                        m_BonusButton.gameObject.SetActive(false);
                        TMonoSingleton<DataAnalysisMgr>.S.CustomEvent("BonusWatch", null);
                    }
                    else 
                    {
                        
                    }
                })
                .SetRewardID("Reward0")
                .SetPlacementID("BonusReward")
                .Show("BonusReward");
        }

        /// <summary>
        /// 获取金币值
        /// </summary>
        /// <returns></returns>
        BigInteger GetBounsNum()
        {
            // Returns the upgrade cost of the first attribute while it is still level 0, otherwise
            // the cost of the highest-level attribute.
            List<AttributeData> attributeData = DataClassHandler<GameData>.data.GetAttributeDataList();
            if(attributeData[0].GetLevel() == 0)
            {
                return new BigInteger(TMonoSingleton<AttributeDataMgr>.S.GetTypeCost(attributeData[0].GetData().attributeName));
            }

            // Sorts the list it got in place, by level descending, e.g. levels 2, 5, 3 become 5,
            // 3, 2; List.Sort is not stable, so among equal levels any one may come first.
            attributeData.Sort(delegate (AttributeData a, AttributeData b)
            {
                int levelA = a.GetLevel();
                int levelB = b.GetLevel();
                if (levelA > levelB)
                {
                    return -1;
                }
                else if (levelA == levelB)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            });

            return new BigInteger(TMonoSingleton<AttributeDataMgr>.S.GetTypeCost(attributeData[0].GetData().attributeName));
        }
		
        private void Update()
        {
        }

        void SoundCtrl()
        {
            // Flips the setting, then shows the open or closed icon for the new state; MusicCtrl
            // does the same for music.
            TMonoSingleton<AudioMgr>.S.isSoundEnable = !TMonoSingleton<AudioMgr>.S.isSoundEnable;
            bool isSoundEnable = TMonoSingleton<AudioMgr>.S.isSoundEnable;
            m_OpenSound.gameObject.SetActive(isSoundEnable);
            m_CloseSound.gameObject.SetActive(!isSoundEnable);

        }

        void MusicCtrl()
        {
            TMonoSingleton<AudioMgr>.S.isMusicEnable = !TMonoSingleton<AudioMgr>.S.isMusicEnable;
            bool isMusicEnable = TMonoSingleton<AudioMgr>.S.isMusicEnable;
            m_OpenMusic.gameObject.SetActive(isMusicEnable);
            m_CloseMusic.gameObject.SetActive(!isMusicEnable);
        }
    }
}
