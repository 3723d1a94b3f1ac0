/*
 * A tab bar over a horizontal list. Three buttons scroll the list to the skill, attribute or
 * weapon section, and any scroll change re-highlights the tab for the current position. Start
 * selects the skill tab. SetButtonState marks tab v by hiding its background image and making its
 * text white, and greys out the other tabs.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;
using DG.Tweening;

namespace SydaTia.Game
{
    public class BottomScrollCtrl : MonoBehaviour
    {
        [SerializeField] Ixberex.IUListView m_ListView;
        [SerializeField] ScrollRect m_ScrollRect;
        [SerializeField] AbstractPanel m_ParentPanel;

        [SerializeField] Button m_SkillTabButton;
        [SerializeField] Button m_AttributeTabButton;
        [SerializeField] Button m_WeaponTabButton;

        [SerializeField] Image[] m_SkillTabImage;
        [SerializeField] Text[] m_SkillText;


        void Awake()
        {
            m_SkillTabButton.onClick.AddListener(OnSkillButtonClick);
            m_AttributeTabButton.onClick.AddListener(OnAttributeButtonClick);
            m_WeaponTabButton.onClick.AddListener(OnWeaponButtonClick);

            // Each value change recomputes the highlighted tab, including changes caused by the
            // tab buttons' list moves.
            m_ScrollRect.onValueChanged.AddListener(UpdateUI);
        }

        void Start()
        {
            OnSkillButtonClick();
        }

        void OnSkillButtonClick()
        {
            SetButtonState(0);
            // The skill button moves to index 0 with MoveToTarget, while the attribute and weapon
            // buttons use MoveByIndex with 5 and 7.
            m_ListView.MoveToTarget(0);
        }

        void OnAttributeButtonClick()
        {
            SetButtonState(1);
            m_ListView.MoveByIndex(5);
        }

        void OnWeaponButtonClick()
        {
            SetButtonState(2);
            m_ListView.MoveByIndex(7);
        }

        private void UpdateUI(Vector2 arg0)
        {
            // The thresholds scale cell counts by cellPrecent, e.g. cellPrecent 0.1 selects
            // weapons past 0.7, attributes past 0.4 and skills at or below 0.4.
            if (m_ScrollRect.horizontalNormalizedPosition > 7 * m_ListView.cellPrecent)
            {
                SetButtonState(2);
            }
            else if (m_ScrollRect.horizontalNormalizedPosition > 4 * m_ListView.cellPrecent)
            {
                SetButtonState(1);
            }
            else
            {
                SetButtonState(0);
            }
        }

        /// <summary>
        /// m_SkillText needs at least as many entries as m_SkillTabImage. A value of v outside the
        /// range leaves every tab greyed.
        /// </summary>
        void SetButtonState(int v)
        {
            for (int i = 0; i < m_SkillTabImage.Length; i++)
            {
                if (i == v)
                {
                    m_SkillTabImage[i].enabled = false;
                    m_SkillText[i].color = Color.white;
                }
                else
                {
                    m_SkillTabImage[i].enabled = true;
                    m_SkillText[i].color = new Color(0.6f, 0.6f, 0.6f, 1);
                }
            }
        }
    }
}
