/*
 * Shows the reward after a level-up and pays it out when a button is clicked. The panel reads the
 * player's new level as it opens. At level 12 or lower, the caller's first argument picks gold (0)
 * or a weapon (any other value); above level 12, gold is always shown. Gold is computed fresh from
 * saved coins and the current mission each time it is shown or claimed. The weapon comes from the
 * level table row for the previous level, and a claim that pays out closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;
using UnityEngine.Events;
using DG.Tweening;
using SydaTia;

namespace SydaTia.Game
{
	public class LevelUpPanel : AbstractPanel {

        [SerializeField]
        private Image m_GoldImg;
        [SerializeField]
        private Text m_GoldReward;
        [SerializeField]
        private Button m_GoldClaimBtn;
        [SerializeField]
        private Button m_GoldDoubleClaimBtn;
        [SerializeField]
        private Image m_WeaponReward;
        [SerializeField]
        private Button m_WeaponClaim;
        [SerializeField]
        private Button m_WeaponEquip;

        private int m_type;//奖励类型 金币 or 武器
        private int m_PlayerLevel;//升级后的玩家等级

        /// <summary>
        /// Listeners are added once per init; the handlers close the panel themselves when they pay
        /// out.
        /// </summary>
        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_GoldClaimBtn.onClick.AddListener(GoldClaimReward);
            m_GoldDoubleClaimBtn.onClick.AddListener(GoldClaimDoubleReward);
            m_WeaponClaim.onClick.AddListener(WeaponClaimReward);
            m_WeaponEquip.onClick.AddListener(WeaponClaimEquipReward);
        }

        protected override void OnOpen()
        {
            // Cached here; OnPanelOpen and both weapon handlers use this value to pick the reward
            // and the table row.
            m_PlayerLevel = DataClassHandler<GameData>.data.GetPlayerLevel();
            base.OnOpen();
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            // With no arguments nothing is shown, and the panel keeps whatever images and labels
            // it had.
            if(args.Length <= 0)
            {
                return;
            }
            // Levels up to 12 follow the caller's reward type; e.g. level 13 ignores args[0] and
            // shows gold.
            if (m_PlayerLevel <= 12)
            {
                ShowReward((int)args[0]);
            }
            else
            {
                ShowGoldReward();
            }
        }

        /// <summary>
        /// 显示奖励
        /// </summary>
        /// <param name="type"></param>
        private void ShowReward(int type)
        {
            m_type = type;
            if(type == 0)//金币
            {
                ShowGoldReward();
            }
            else//武器
            {
                // Weapon rewards hide the gold image; the icon comes from the table row for level
                // minus one, so level 5 reads row 4.
                m_GoldImg.gameObject.SetActive(false);
                m_WeaponReward.gameObject.SetActive(true);
                m_WeaponReward.sprite = FindSprite(TDPlayerExpTable.GetData(m_PlayerLevel - 1).skillImgName, true);
            }
        }

        //领取金币
        void GoldClaimReward()
        {
            PlayerInfoMgr.AddCoins(GetGoldReward());
            CloseSelfPanel();
        }

        void GoldClaimDoubleReward()
        {
            AdDisplayer.Builder()
                .SetOnAdShowResultCallback((bool isShowSuccess, bool isRewardSuccess, string rewardID) =>
                {
                    if (isShowSuccess && isRewardSuccess)
                    {
                        PlayerInfoMgr.AddCoins(GetGoldReward() * 2);
                    }
                    else
                    {
                        PlayerInfoMgr.AddCoins(GetGoldReward());
                    }
                })
                .SetRewardID("Reward0")
                .SetPlacementID("BonusReward")
                .Show("LevelUpDoubleGold");
            // Closes at once, without waiting for the ad; the callback applies the double reward
            // later, or the plain one when the ad is not shown or not finished.
            CloseSelfPanel();
        }

        void WeaponClaimReward()
        {
            // Same row as the icon shown; a weapon id of 0 means the row has no weapon, so the
            // click does nothing and the panel stays open.
            int weaponId = TDPlayerExpTable.GetData(m_PlayerLevel - 1).weaponId;
            if(weaponId == 0)
            {
                return;
            }
            // The weapon list is indexed by weapon id, so the id must be a valid index into it.
            DataClassHandler<GameData>.data.GetWeaponDataList()[weaponId].SetIsOnlock();
            CloseSelfPanel();
        }

        void WeaponClaimEquipReward()
        {
            int weaponId = TDPlayerExpTable.GetData(m_PlayerLevel - 1).weaponId;
            if (weaponId == 0)
            {
                return;
            }
            // Unlocks as WeaponClaimReward does, then also makes this the equipped weapon.
            DataClassHandler<GameData>.data.GetWeaponDataList()[weaponId].SetIsOnlock();
            DataClassHandler<GameData>.data.SetWeaponId(weaponId);
            CloseSelfPanel();
        }

        BigInteger GetGoldReward()
        {
            TDMission missionTable = TDMissionTable.GetData(DataClassHandler<GameData>.data.GetCurMissionNum());
            // Gold = 10% of total coins plus income effect * plies * grass, each truncated; e.g.
            // 1000 coins, effect 2, 3 plies, 50 grass gives 100 + 300 = 400.
            BigInteger gold = DataClassHandler<GameData>.data.GetTotalCoins() / 10 +
                (long)(TMonoSingleton<AttributeDataMgr>.S.GetIncomeEffect() * missionTable.pliesNumber * missionTable.allGrassCount);
            return gold;
        }

        void ShowGoldReward()
        {
            m_GoldImg.gameObject.SetActive(true);
            // The label shows the single amount; each claim computes the amount again when it
            // pays.
            m_GoldReward.text = " x " + StringHelper.FormatBigMoney(GetGoldReward());
            m_WeaponReward.gameObject.SetActive(false);

            // The double claim is offered only if the Reward0 ad is ready at the moment gold is
            // shown; it is not checked again while the panel stays open.
            if (TSingleton<AdsMgr>.S.GetAdInterface("Reward0").isAdReady)
            {
                m_GoldDoubleClaimBtn.interactable = true;
            }
            else
            {
                m_GoldDoubleClaimBtn.interactable = false;
            }
        }


    }
}
