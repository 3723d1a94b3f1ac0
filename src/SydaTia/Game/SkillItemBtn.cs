/*
 * Drives one skill button from a SkillData entry in the game data. The button is enabled only when
 * the skill is unlocked and its cold time is not counting down. A rewarded ad starts a countdown
 * of the skill's duration, and a repeating timer callback takes one off the cold time per tick and
 * refreshes the button. The unlock event also refreshes it. StartADSkill, the tick and the refresh
 * all read m_Data, so InitSkillData must run first.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// One skill button: a locked skill is off; an ad runs the skill for its duration, with its cold
    /// time counting down each second.
    /// </summary>
    public class SkillItemBtn : MonoBehaviour
    {
        [SerializeField]
        private Button m_Button;
        [SerializeField]
        private Text m_ColdTimeText;
        private SkillData m_Data;

        public Button Button
        {
            get { return m_Button; }
        }

        public void InitSkillData(int index)
        {
            m_Data = DataClassHandler<GameData>.data.GetSkillDataList()[index];
            TSingleton<EventSystem>.S.Register<EventID>(EventID.SkillOnlock, OnSkillOnlock);
            // A skill saved while running counts down the rest of its time.
            if (m_Data.GetColdTime() > 0)
            {
                // Example: a saved cold time of 4.2 gives CeilToInt 5 ticks, taking it through
                // 3.2, 2.2, 1.2 and 0.2, then clamping to 0.
                TMonoSingleton<Timer>.S.Post2Scale(OnColdTimeTick, 1, Mathf.CeilToInt(m_Data.GetColdTime()));
            }
            UpdateSkillUI();
        }

        private void OnDestroy()
        {
            // Without this, the event system would keep calling OnSkillOnlock on a destroyed
            // button.
            TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.SkillOnlock, OnSkillOnlock);
        }

        private void OnSkillOnlock(int key, object[] param)
        {
            UpdateSkillUI();
        }

        public void StartADSkill()
        {
            AdDisplayer.Builder()
                .SetOnAdShowResultCallback((bool isShowSuccess, bool isRewardSuccess, string rewardID) =>
                {
                    // A failed or unrewarded ad changes nothing, so the button stays as it was.
                    if (isShowSuccess && isRewardSuccess)
                    {
                        int duration = m_Data.GetData().duration;
                        m_Data.SetColdTime(duration);
                        DataClassHandler<GameData>.data.AddInCDSkillList();
                        TMonoSingleton<Timer>.S.Post2Scale(OnColdTimeTick, 1, duration);
                        UpdateSkillUI();
                    }
                })
                .SetRewardID("Reward0")
                .SetPlacementID("SkillReward")
                .Show("SkillReward:" + m_Data.GetData().skillName);
        }

        private void OnColdTimeTick(int count)
        {
            // Clamped at 0 so that a fractional remainder such as 0.2 ends at 0 rather than going
            // negative.
            float coldTime = Mathf.Max(0, m_Data.GetColdTime() - 1);
            m_Data.SetColdTime(coldTime);
            if (coldTime <= 0)
            {
                DataClassHandler<GameData>.data.RemvoeInCDSkillList();
            }
            UpdateSkillUI();
        }

        private void UpdateSkillUI()
        {
            float coldTime = m_Data.GetColdTime();
            // Example: an unlocked skill with cold time 3 gives a disabled button showing "3". At
            // 0 the button is enabled and the text is empty.
            m_Button.interactable = m_Data.GetIsOnlock() != 0 && coldTime <= 0;
            m_ColdTimeText.text = coldTime > 0 ? coldTime.ToString() : "";
        }
    }
}
