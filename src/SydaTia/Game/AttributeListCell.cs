/*
 * A list cell that shows one attribute's level, effect text and upgrade cost. It is filled through
 * SetData when the panel's cell renderer runs.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    public class AttributeListCell : IUListItemView
    {
        [SerializeField] Image m_Icon;
        [SerializeField] Text m_Level;
        [SerializeField] Text m_EffecDes;
        [SerializeField] Button m_UpgradeBtn;
        [SerializeField] Text m_UpgradeCost;
        [SerializeField] Button m_FreeAdReward;

        [SerializeField] private Image m_UnlockIconImg;
        [SerializeField] private Image m_UnlockBtnImg;

        private AttributeData m_data;
        /// <summary>
        /// Holds the upgrade cost for the shown attribute; it is rebuilt on every UpdateItemUI
        /// call.
        /// </summary>
        private BigInteger m_cost;

        private void OnEnable ()
        {
        }

        private void OnDisable ()
        {
        }

        public void SetData(AttributeData data, GamingPanel parent)
        {
            m_data = data;
            UpdateItemUI();
        }

        void UpdateItemUI()
        {
            m_Level.text = "Lv." + m_data.GetLevel();
            // Effect text and cost are looked up in AttributeDataMgr by attribute name.
            m_EffecDes.text = m_data.GetData().attributeName + "+" + TMonoSingleton<AttributeDataMgr>.S.GetTypeEffect(m_data.GetData().attributeName);
            m_cost = new BigInteger(TMonoSingleton<AttributeDataMgr>.S.GetTypeCost(m_data.GetData().attributeName));
            m_UpgradeCost.text = StringHelper.FormatBigMoney(m_cost);
            // Level 0 counts as locked, and the lock images and icon colour are left as they are.
            // Any other level hides both lock images and sets the icon to white.
            if (m_data.GetLevel() != 0)
            {
                m_UnlockIconImg.gameObject.SetActive(false);
                m_UnlockBtnImg.gameObject.SetActive(false);
                //改变颜色
                m_Icon.color = Color.white;
            }
        }
    }
}
