/*
 * Runs the in-game panel. Its list view shows skills, then attributes, then weapons, its gold
 * label follows coin-change events, and while it is open it offers a recurring ad-backed coin
 * bonus. OnUIInit sets the cell renderer and registers the coin listener, which OnDestroy removes.
 * OnOpen sizes the list, starts the bonus timer and shows a one-time guide, and OnClose cancels
 * the timer.
 */
using System.Collections.Generic;
using DG.Tweening;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class GamingPanel : AbstractPanel
	{

        [SerializeField]
        IUListView m_ShopListView;

        List<SkillData> m_SkillDataList;

        List<AttributeData> m_AttributeDataList;

        List<WeaponData> m_WeaponDataList;

        [SerializeField]
        Text m_GoldText;//金币

        GameObject m_ListObj;//面板

        [SerializeField]
        Button m_BonusButton;//奖励按钮
        [SerializeField]
        Text m_BonusGetLabel;//奖励

        int m_TabBtnID = 0;//左侧btn列表

        BigInteger m_BonusNum;//奖励金额

        [SerializeField]
        Button m_GuideBtn;

        protected override void OnUIInit()
        {
            base.OnUIInit();

            m_ShopListView.SetCellRenderer(OnBottomScrolCellRenderer);
            TSingleton<EventSystem>.S.Register<EventID>(EventID.OnCoinsAdd, UpdateGoldtext);

        }

        /// <summary>
        /// Index ranges are fixed: 0 to 3 are skills, 4 to 6 are attributes and 7 upward are
        /// weapons, so index 5 maps to m_AttributeDataList[1] and index 8 to m_WeaponDataList[1];
        /// the lists must hold four skills and three attributes to match these ranges.
        /// </summary>
        void OnBottomScrolCellRenderer(Transform root,int index)
        {
            BottomScrollItem item = root.GetComponent<BottomScrollItem>();

            if (index <= 3)
            {
                item.SetData(m_SkillDataList[index], 0, this);
            }
            else if (index <= 6)
            {
                item.SetData(m_AttributeDataList[index - 4], 1, this);
            }
            else
            {
                item.SetData(m_WeaponDataList[index - 7], 2, this);
            }
        }

        void UpdateListView()
        {
            int dataCoun = m_SkillDataList.Count + m_AttributeDataList.Count + m_WeaponDataList.Count;
            m_ShopListView.SetDataCount(dataCoun);
        }

        protected override void OnOpen()
        {
            base.OnOpen();


            UpdateListView();
            
            m_GoldText.text = PlayerInfoMgr.playerCoins.ToString();

            // First bonus offer comes 45 to 75 seconds after opening; DoShowBonus reschedules
            // itself with a new random delay. An open drops the chain of an earlier open, and
            // OnClose ends it.
            int t = RandomHelper.Range(45, 75);
            Timer.S.Cancel(DoShowBonus);
            Timer.S.Post2Scale(DoShowBonus, t, 1);
            
            // The guide appears only while the saved flag is zero or less, and setting the flag
            // right after keeps it from showing on later opens.
            if(DataClassHandler<GameData>.data.GetIsOnlockGuide() <= 0)
            {
                TSingleton<GuideShowControl>.S.ShowGuideByButton(m_GuideBtn.rectTransform());
                DataClassHandler<GameData>.data.SetIsOnLockGuide();
            }
        }

        protected override void OnClose()
        {
            base.OnClose();
            Timer.S.Cancel(DoShowBonus);
        }

        /// <summary>
        /// Pairs with the registration in OnUIInit, so the handler is dropped when the panel is
        /// destroyed.
        /// </summary>
        private void OnDestroy()
        {
            TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.OnCoinsAdd, UpdateGoldtext);
        }

        

        /// <summary>
        /// Resets the list's data count every frame from the three list sizes.
        /// </summary>
        private void Update()
        {
            UpdateListView();
        }


        float m_CdTime = 0;
        void UpdateSkillCDShow()
        {
            for(int i =0 ; i<m_SkillDataList.Count;++i)
            {
                SkillData skill = m_SkillDataList[i];
                if(skill.GetColdTime() >= 0)
                {
                }

                m_CdTime += Time.deltaTime;

                if(m_CdTime >= 1f)
                {
                    m_CdTime = 0;
                }
            }
        }

        void UpdateGoldtext(int key, params object[] param)
        {
            m_GoldText.text = StringHelper.FormatBigMoney(PlayerInfoMgr.playerCoins);
            // The pulse starts only from rest scale, so coin events that arrive during the 0.1 s
            // grow and 0.1 s shrink do not stack tweens.
            if(m_GoldText.transform.localScale == Vector3.one)
            {
                m_GoldText.transform.DOScale(1.1f, 0.1f).OnComplete(delegate {
                    m_GoldText.transform.DOScale(1f, 0.1f);
                });
            }
        }

        /// <summary>
        /// Offers a bonus worth GetSpeedCost only when the rewarded ad is ready, but reschedules
        /// itself either way, so the chain runs until it is cancelled.
        /// </summary>
        void DoShowBonus(int v)
        {
            if (TSingleton<AdsMgr>.S.GetAdInterface("Reward0").isAdReady)
            {
                m_BonusNum = new BigInteger(TMonoSingleton<AttributeDataMgr>.S.GetSpeedCost());
                m_BonusGetLabel.text = StringHelper.FormatBigMoney(m_BonusNum);
                m_BonusButton.gameObject.SetActive(true);
                ShowBounsAnim();
            }

            int t = RandomHelper.Range(45, 75);
            Timer.S.Post2Scale(DoShowBonus, t, 1);

        }

        void ShowBounsAnim()
        {
            // The 20-second shake of up to 10 degrees about z is also how long the offer lasts,
            // because OnAnimComplete hides the button when the shake ends.
            m_BonusButton.transform.DOShakeRotation(20f, new Vector3(0, 0, 10),40, 90).OnComplete(OnAnimComplete);
        }

        void OnAnimComplete()
        {
            m_BonusButton.gameObject.SetActive(false);
        }

        /// <summary>
        /// Pays m_BonusNum, the amount set by the last DoShowBonus, only when the ad both showed
        /// and rewarded; otherwise the button stays up.
        /// </summary>
        void ADGetBouns()
        {
            AdDisplayer
                .Builder()
                .SetOnAdShowResultCallback((isShowSuccess, isRewardSuccess, rewardID) =>
                {
                    if (isShowSuccess && isRewardSuccess)
                    {
                        PlayerInfoMgr.AddCoins(m_BonusNum);
                        m_BonusButton.gameObject.SetActive(false);
                    }
                })
                .SetRewardID("Reward0")
                .SetPlacementID("BannerReward")
                .Show("SkillReward");
        }

        /// <summary>
        /// While the first attribute is at level 0, the bonus is that attribute's cost; otherwise
        /// the list is sorted in place from highest level down and the top entry's cost is used, so
        /// levels 3, 7 and 5 pick the level-7 attribute; ties have no guaranteed order.
        /// </summary>
        BigInteger GetBounsNum()
        {
            List<AttributeData> attributeDatas = DataClassHandler<GameData>.data.GetAttributeDataList();
            if(attributeDatas[0].GetLevel() == 0)
            {
                return new BigInteger(TMonoSingleton<AttributeDataMgr>.S.GetTypeCost(attributeDatas[0].GetData().attributeName));
            }

            attributeDatas.Sort((AttributeData a,AttributeData b) => {
                int i = a.GetLevel();
                int j = b.GetLevel();
                if (i > j)
                    return -1;
                else if (i == j)
                    return 0;
                else
                    return 1;
            });

            return new BigInteger(TMonoSingleton<AttributeDataMgr>.S.GetTypeCost(attributeDatas[0].GetData().attributeName));
        }

    }
}
