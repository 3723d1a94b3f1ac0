/*
 * Drives one attribute row of the upgrade UI. InitAttributeData binds the row to an attribute by
 * index and fills its level, cost and effect texts, and while the row is enabled the four update
 * events from AttributeDataMgr refresh it. An upgrade is paid either with coins through
 * UpgradeAttribute or by watching a rewarded ad through the free-ad button; both paths raise the
 * level, trigger the attribute event and log an analytics event. Each frame, Update uses coins,
 * level and ad readiness to decide whether the free-ad button shows and whether the upgrade button
 * is interactable.
 */
using DG.Tweening;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class AttributeItemBtn : MonoBehaviour
    {
        public Text m_EffectText;
        public Text m_Level;
        public Text m_UpgradeCost;
        public Image m_BlackImg;
        public Image m_UnlockImg;
        public Button m_FreeAdReward;
        private AttributeData m_data;
        /// <summary>
        /// Cost of the next level, recomputed from AttributeDataMgr at init and on every refresh;
        /// Update and UpgradeAttribute compare it with the player's coins.
        /// </summary>
        private BigInteger m_cost;
        /// <summary>
        /// Index into both the saved attribute list and TDAttributeTable, set once by
        /// InitAttributeData.
        /// </summary>
        private int m_id;
        public int Level;

        public Button m_Buttion;

        public Button Button
        {
            get {
                return m_Buttion;
            }
        }


        /// <summary>
        /// These subscriptions are paired with the removals in OnDisable, so a disabled row gets no
        /// refreshes and re-enabling does not add the handlers twice.
        /// </summary>
        private void OnEnable()
        {
            TMonoSingleton<AttributeDataMgr>.S.On_AttackFreqUpdateEvent += UpdateAttributeItemUI;
            TMonoSingleton<AttributeDataMgr>.S.On_IncomeUpdateEvent += UpdateAttributeItemUI;
            TMonoSingleton<AttributeDataMgr>.S.On_SpeedUpdateEvent += UpdateAttributeItemUI;
            TMonoSingleton<AttributeDataMgr>.S.On_CritUpdateEvent += UpdateAttributeItemUI;

            m_FreeAdReward.onClick.AddListener(ShowFreeAD);
        }

        private void OnDisable()
        {
            TMonoSingleton<AttributeDataMgr>.S.On_AttackFreqUpdateEvent -= UpdateAttributeItemUI;
            TMonoSingleton<AttributeDataMgr>.S.On_IncomeUpdateEvent -= UpdateAttributeItemUI;
            TMonoSingleton<AttributeDataMgr>.S.On_SpeedUpdateEvent -= UpdateAttributeItemUI;
            TMonoSingleton<AttributeDataMgr>.S.On_CritUpdateEvent -= UpdateAttributeItemUI;

            m_FreeAdReward.onClick.RemoveListener(ShowFreeAD);
        }

        /// <summary>
        /// Must be called before the row is used, because Update and the event handlers read m_data
        /// and m_id.
        /// </summary>
        public void InitAttributeData(int id)
        {
            m_id = id;
            m_data = DataClassHandler<GameData>.data.GetAttributeDataList()[id];

            //设置解锁显示
            if(m_data.GetIsUnlock() == 1)
            {
                m_BlackImg.gameObject.SetActive(false);
                m_UnlockImg.gameObject.SetActive(false);

            }
            else
            {
                m_BlackImg.gameObject.SetActive(true);
                m_UnlockImg.gameObject.SetActive(true);
            }
            m_cost = new BigInteger(TMonoSingleton<AttributeDataMgr>.S.GetTypeCost(m_data.GetData().attributeName));
            m_Level.text = "Lv." + m_data.GetLevel();
            m_UpgradeCost.text = StringHelper.FormatBigMoney(m_cost);
            m_EffectText.text = string.Format(TDAttributeTable.GetData(id).effDesText, TMonoSingleton<AttributeDataMgr>.S.GetTypeEffect(m_data.GetData().attributeName));

        }



        private void UpdateAttributeItemUI()
        {
            // A level at or above maxLevel disables upgrading, hides the free-ad button and shows
            // Max, then returns before the normal refresh; for example, level 50 with a maxLevel
            // of 50 passes because 50 > 49.
            if (m_data.GetLevel() > TDAttributeTable.GetData(m_id).maxLevel - 1)
            {
                Button.interactable = false;
                m_FreeAdReward.gameObject.SetActive(false);
                
                m_EffectText.text = string.Format(TDAttributeTable.GetData(m_id).effDesText, "Max");
                m_Level.text = "Lv." + 50;
                return;
            }

            // Each attribute after the first unlocks when the one before it reaches this
            // attribute's unlockLevel, and SetIsUnlock saves that; the first attribute has no
            // predecessor, so only its saved flag decides.
            if (m_id > 0)
            {
                if (DataClassHandler<GameData>.data.GetAttributeDataList()[m_id - 1].GetLevel() >= m_data.GetData().unlockLevel)
                {
                    m_BlackImg.gameObject.SetActive(false);
                    m_UnlockImg.gameObject.SetActive(false);
                    m_data.SetIsUnlock();
                }
            }
            else
            {
                if(m_data.GetIsUnlock() != 0)
                {
                    m_BlackImg.gameObject.SetActive(false);
                    m_UnlockImg.gameObject.SetActive(false);
                }                
            }
            



            m_Level.text = "Lv." + m_data.GetLevel();
            m_cost = new BigInteger(TMonoSingleton<AttributeDataMgr>.S.GetTypeCost(m_data.GetData().attributeName));
            m_UpgradeCost.text = StringHelper.FormatBigMoney(m_cost);
            m_EffectText.text = string.Format(TDAttributeTable.GetData(m_id).effDesText, TMonoSingleton<AttributeDataMgr>.S.GetTypeEffect(m_data.GetData().attributeName));
        }

        /// <summary>
        /// Does nothing when coins fall short; otherwise the cost is taken through AddCoins with a
        /// negated amount before the level rises, and the analytics event name is the attribute
        /// name with "Upgrade" appended.
        /// </summary>
        public void UpgradeAttribute()
        {
            if (m_cost <= PlayerInfoMgr.playerCoins)
            {
                PlayerInfoMgr.AddCoins(-m_cost);
                m_data.AddLevel();
                TMonoSingleton<AttributeDataMgr>.S.OnTriggerAttributeEvent(m_data.GetData().attributeName);
                TMonoSingleton<DataAnalysisMgr>.S.CustomEvent(string.Format("{0}Upgrade",m_data.GetData().attributeName),m_Level.text);
            }
        }

        private void Update()
        {
            // Nothing is checked while no cost has been set.
            if(m_cost == null)
            {
                return;
            }

            // With too few coins below max level, level 1 disables the upgrade button, and any
            // other level shows the free-ad button if the rewarded ad is ready and leaves the
            // upgrade button as it is; every other case, including too few coins with no ad ready,
            // hides the ad button and re-enables upgrading below max level.
            if (PlayerInfoMgr.playerCoins < m_cost && m_data.GetLevel() < TDAttributeTable.GetData(m_id).maxLevel)
            {
                if (m_data.GetLevel() != 1)
                {
                    if (TSingleton<AdsMgr>.S.GetAdInterface("Reward0").isAdReady)
                    {
                        m_FreeAdReward.gameObject.SetActive(true);
                        return;
                    }
                }
                else
                {
                    Button.interactable = false;
                    return;
                }
            }
            m_FreeAdReward.gameObject.SetActive(false);

            if (!Button.interactable && m_data.GetLevel() < TDAttributeTable.GetData(m_id).maxLevel)
            {
                Button.interactable = true;
            }
        }

        void ShowFreeAD()
        {
            // Stays non-interactable until the ad result arrives, so a second tap cannot start
            // another ad; both outcomes restore it.
            m_FreeAdReward.interactable = false;
            AdDisplayer
                .Builder()
                .SetOnAdShowResultCallback((isShowSuccess, isRewardSuccess, rewardID) =>
                {
                    if (isShowSuccess && isRewardSuccess)
                    {
                        m_FreeAdReward.interactable = true;
                        m_data.AddLevel();
                        TMonoSingleton<AttributeDataMgr>.S.OnTriggerAttributeEvent(m_data.GetData().attributeName);
                        DataClassHandler<GameData>.data.AddWatchCont();
                        // The watch count must equal exactly 2, so the rating panel is offered at
                        // most on the second rewarded watch, and only while the rating flag is 0
                        // and the app is online; SetIsStarGrade then records the offer.
                        if(DataClassHandler<GameData>.data.GetWatchCont() == 2 
                            && DataClassHandler<GameData>.data.GetIsStarGrade()==0 && TSingleton<ConfigMgr>.S.isAppOnline)
                        {
                            TMonoSingleton<Timer>.S.Post2Really((v) => {
                                TMonoSingleton<UIMgr>.S.OpenPanel(UIID.StarGradePanel);

                            }, 5, 1);
                            DataClassHandler<GameData>.data.SetIsStarGrade();

                        }
                        
                        
                        TMonoSingleton<DataAnalysisMgr>.S.CustomEvent(string.Format("{0}Upgrade", m_data.GetData().attributeName), m_Level.text);
                    }
                    else
                    {
                        m_FreeAdReward.interactable = true;
                    }
                })
                .SetRewardID("Reward0")
                .SetPlacementID("AttributReward")
                .Show("AttributReward" + ":" +TDAttributeTable.GetData(m_id).attributeName);


        }
    }
}
