/*
 * Renders one cell of the bottom shop list. SetData shows only the sub-panel for the item kind (0
 * skill, 1 attribute, 2 weapon) and fills it from the data object cast to that kind. Skill cells
 * reflect the cold time and show a free-ad button for skill id 3. Attribute cells show icon,
 * level, effect and upgrade cost, read from AttributeDataMgr.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
	public class BottomScrollItem : IUListItemView
	{
        //0=技能,根据Id进行UI区分
        [SerializeField]
        GameObject[] m_ItemUIObj;

        [SerializeField]
        Button m_SkillBtn;//技能
        [SerializeField]
        Image m_skillIconImg;
        [SerializeField]
        Text m_skillCdText;
        [SerializeField]
        Button m_FreeSkillADBtn;

        //1=属性
        [SerializeField]
        GameObject m_AttributeUIObj;
        [SerializeField]
        Image m_AttributeIcon;//属性图片
        [SerializeField]
        Text m_AttributeLevel;//等级
        [SerializeField]
        Text m_AttributeEffecDes;//效果描述
        [SerializeField]
        Button m_AttributeUpgradeBtn;//升级属性按钮
        [SerializeField]
        Text m_AttributeUpgradeCost;//升级价格

        /// <summary>
        /// The data must match ItemId, because the as cast gives null for any other type and the
        /// update method then fails; an ItemId other than 0, 1 or 2 only hides the panels.
        /// </summary>
        public void SetData(IDataClass data,int ItemId,GamingPanel parent)
        {
            ItemUICtrl(ItemId);
            switch (ItemId)
            {
                case 0:
                    UpdateSkillItemUI(data as SkillData,parent);
                    break;
                case 1:
                    UpdateAttributeItemUI(data as AttributeData,parent);
                    break;
                case 2:
                    UpdateWeaponItemUI(data as WeaponData,parent);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only the skill with id 3 gets the free-ad button.
        /// </summary>
        void UpdateSkillItemUI(SkillData data,GamingPanel parent)
        {
            if(data.GetId() == 3)
            {
                m_FreeSkillADBtn.gameObject.SetActive(true);

            }
            else
            {
                m_FreeSkillADBtn.gameObject.SetActive(false);
            }

            // A nonzero cold time disables the button, hides the icon by making it transparent and
            // shows the countdown; zero restores the button and the icon and hides the countdown.
            if(data.GetColdTime() != 0)
            {
                m_SkillBtn.interactable = false;
                m_skillIconImg.color = Color.clear;
                m_skillCdText.gameObject.SetActive(true);
                m_skillCdText.text = data.GetColdTime().ToString();

            }
            else
            {
                m_SkillBtn.interactable = true;
                m_skillIconImg.color = Color.white;
                m_skillCdText.gameObject.SetActive(false);
            }
        }


        void UpdateAttributeItemUI(AttributeData data,GamingPanel parent)
        { 
            m_AttributeIcon.sprite = parent.FindSprite(data.GetData().attributeIconName, true);
            m_AttributeLevel.text = "Lv." + data.GetLevel();
            // Shows the attribute name, a plus sign and the current effect, so a name Speed with
            // effect 5 reads Speed+5.
            m_AttributeEffecDes.text = data.GetData().attributeName+"+"+ TMonoSingleton<AttributeDataMgr>.S.GetTypeEffect(data.GetData().attributeName);
            m_AttributeUpgradeCost.text = StringHelper.FormatBigMoney(new BigInteger(TMonoSingleton<AttributeDataMgr>.S.GetTypeCost(data.GetData().attributeName)));

        }

        void UpdateWeaponItemUI(WeaponData data,GamingPanel parent)
        {

        }

        /// <summary>
        /// Activates the child at index id and deactivates the rest; an id outside the array, such
        /// as 3 with three children, leaves all of them hidden.
        /// </summary>
        void ItemUICtrl(int id)
        {

            for(int i= 0; i<m_ItemUIObj.Length;++i)
            {
                if(i == id)
                {
                    m_ItemUIObj[i].SetActive(true);
                }
                else
                {
                    m_ItemUIObj[i].SetActive(false);
                }
            }
        }

    }

}
