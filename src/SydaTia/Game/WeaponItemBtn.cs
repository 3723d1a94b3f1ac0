/*
 * Runs one weapon slot in the weapon list, switching among four button states kept in BtnList:
 * index 0 while the weapon is equipped, 1 when it is unlocked but not equipped, 2 for a level lock
 * and 3 for an ad lock. InitWeaponData sets the slot's id and its first state from saved weapon
 * data and the weapon table. While enabled, the slot listens for unlock and equip events, and
 * Update returns an unlocked slot to state 1 whenever another weapon is equipped. Ad unlocks count
 * rewarded views until the table's aDNum is reached.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;
using UnityEngine.Events;
using DG.Tweening;

namespace SydaTia.Game
{
	public class WeaponItemBtn : MonoBehaviour {

        public Button m_UsingBtn;
        public Button m_UseBtn;
        public Button m_LvBtn;
        public Button m_ADnumBtn;
        public Button[] BtnList;
        public Image IconUnlock;

        private int m_id;
        private bool m_isUsing;

        private void OnEnable()
        {
            TSingleton<EventSystem>.S.Register<EventID>(EventID.WeaponOnlocl, OnWeaponOnlock);
            TSingleton<EventSystem>.S.Register<EventID>(EventID.ShowWeaponId, OnShowWeaponId);
            // Added on every enable and removed on disable, so a click runs each handler once.
            m_UseBtn.onClick.AddListener(UseWeapon);//确认使用按钮
            m_ADnumBtn.onClick.AddListener(WtchADWeapon);//确认解锁按钮
        }

        private void OnShowWeaponId(int key, object[] param)
        {
            // The event's first argument is the equipped weapon id; this slot shows state 0 when
            // it matches, other unlocked slots go to state 1, and locked slots keep their lock
            // button.
            if(param.Length <= 0)
            {
                return;
            }

            if((int)param[0] == m_id)
            {
                HideOtherBtn(0);
            }
            else
            {
                if(DataClassHandler<GameData>.data.GetWeaponDataList()[m_id].GetIsOnlock() != 0)
                {
                    HideOtherBtn(1);
                }
            }
        }

        private void OnDisable()
        {
            TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.WeaponOnlocl, OnWeaponOnlock);
            TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.ShowWeaponId, OnShowWeaponId);
            m_UseBtn.onClick.RemoveListener(UseWeapon);
            m_ADnumBtn.onClick.RemoveListener(WtchADWeapon);
        }

        /// <summary>
        /// 初始化武器按钮
        /// </summary>
        /// <param name="id"></param>
        public void InitWeaponData(int id)
        {
            m_id = id;
            WeaponData weaponData = DataClassHandler<GameData>.data.GetWeaponDataList()[id];
            // Unlocked: show state 1, hide the lock icon, and move to state 0 if this weapon is
            // the equipped one.
            if(weaponData.GetIsOnlock() != 0)//解锁
            {
                HideOtherBtn(1);//显示使用武器按钮
                IconUnlock.gameObject.SetActive(false);//隐藏挂着的锁

                if(DataClassHandler<GameData>.data.GetWeaponId() == id)
                {
                    HideOtherBtn(0);
                }
                return;
            }

            // Locked weapons pick their button by table type; types other than 1 and 2 leave the
            // buttons as they were.
            int type = TDWeaponTable.GetData(id).type;
            if(type == 1)//ad解锁
            {
                HideOtherBtn(3);
                // Shows views so far over views needed, e.g. 2/5.
                m_ADnumBtn.GetComponentInChildren<Text>().text = weaponData.GetACount() + "/" + 
                    TDWeaponTable.GetData(id).aDNum;
            }
            else if(type == 2)//等级解锁
            {
                HideOtherBtn(2);
                // For this type the label shows aDNum plus one, e.g. aDNum 9 gives Unlock Lv.10.
                m_LvBtn.GetComponentInChildren<Text>().text = "Unlock Lv." + (TDWeaponTable.GetData(id).aDNum + 1).ToString();
            }
        }

        void UseWeapon()
        {
            // Only this slot is set to state 0; the others return to state 1 through their own
            // Update once the id is saved.
            HideOtherBtn(0);
            DataClassHandler<GameData>.data.SetWeaponId(m_id);
        }

        void OnWeaponOnlock(int key, object[] param)
        {
            if (param.Length <= 0)
            {
                return;
            }

            // Only the slot whose id matches hides its lock icon.
            if ((int)param[0] == m_id)
            {
                IconUnlock.gameObject.SetActive(false);
            }
        }

        private void HideOtherBtn(int id)
        {
            for(int i = 0; i < BtnList.Length; i++)
            {
                if(i == id)
                {
                    BtnList[i].gameObject.SetActive(true);
                }
                else
                {
                    BtnList[i].gameObject.SetActive(false);
                }
            }
        }

        private void WtchADWeapon()
        {
            // With no ad ready there is no view and no count.
            if (!Ixberex.TSingleton<Ixberex.AdsMgr>.S.GetAdInterface("Reward0").isAdReady)
            {
                return;
            }

            AdDisplayer.Builder()
                .SetOnAdShowResultCallback((bool isShowSuccess, bool isRewardSuccess, string rewardID) =>
                {
                    if (isShowSuccess && isRewardSuccess)
                    {
                        WeaponData weaponData = DataClassHandler<GameData>.data.GetWeaponDataList()[m_id];
                        weaponData.AddADCount();
                        // Unlocks on reaching aDNum, e.g. with aDNum 3 the third rewarded view
                        // unlocks it; Update then switches the slot to state 1 unless it is
                        // equipped.
                        if (weaponData.GetACount() >= TDWeaponTable.GetData(m_id).aDNum)
                        {
                            weaponData.SetIsOnlock();
                            TMonoSingleton<DataAnalysisMgr>.S.CustomEvent("WeaponUnlock", m_id.ToString());
                        }
                        m_ADnumBtn.GetComponentInChildren<Text>().text = weaponData.GetACount() + "/" +
                            TDWeaponTable.GetData(m_id).aDNum;
                    }
                })
                .SetRewardID("Reward0")
                .SetPlacementID("WeaponReward")
                .Show("WeaponReward:" + TDWeaponTable.GetData(m_id).skillName);
        }

        private void Update()
        {
            // Runs every frame and only ever sets state 1, for an unlocked weapon that is not
            // equipped; locked or equipped slots are left to the other handlers.
            if(DataClassHandler<GameData>.data.GetWeaponId() != m_id && 
                DataClassHandler<GameData>.data.GetWeaponDataList()[m_id].GetIsOnlock() != 0)
            {
                HideOtherBtn(1);
            }
        }
    }
}
