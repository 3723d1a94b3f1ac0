/*
 * Looks up an attribute's current price and effect: it finds the attribute's level in the saved
 * data and reads that row from the attribute's own table. The game reads effects here on each cut,
 * and the events, raised by name, tell listeners that an attribute changed.
 */
using System;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// Prices and effects of the four attributes: an attribute's table is named by its name, its
    /// row by its level.
    /// </summary>
    public class AttributeDataMgr : TMonoSingleton<AttributeDataMgr>
    {
        /// <summary>
        /// Raised through OnTriggerAttributeEvent with the matching name.
        /// </summary>
        public event Action On_AttackFreqUpdateEvent;
        public event Action On_IncomeUpdateEvent;
        public event Action On_SpeedUpdateEvent;
        public event Action On_CritUpdateEvent;

        /// <summary>
        /// Each call scans the saved attributes again; the cost comes back as the table's string.
        /// </summary>
        public string GetTypeCost(string attributeName)
        {
            string cost;
            float effect;
            GetRow(attributeName, out cost, out effect);
            return cost;
        }

        /// <summary>
        /// Same lookup as GetTypeCost, keeping the effect instead.
        /// </summary>
        public float GetTypeEffect(string attributeName)
        {
            string cost;
            float effect;
            GetRow(attributeName, out cost, out effect);
            return effect;
        }

        /// <summary>
        /// Shorthands for the Income effect and the Speed cost.
        /// </summary>
        public float GetIncomeEffect()
        {
            return GetTypeEffect("Income");
        }

        public string GetSpeedCost()
        {
            return GetTypeCost("Speed");
        }

        /// <summary>
        /// An unknown name raises nothing.
        /// </summary>
        public void OnTriggerAttributeEvent(string attributeName)
        {
            Action handler = null;
            switch (attributeName)
            {
                case "AttackFreq":
                    handler = On_AttackFreqUpdateEvent;
                    break;
                case "Income":
                    handler = On_IncomeUpdateEvent;
                    break;
                case "Speed":
                    handler = On_SpeedUpdateEvent;
                    break;
                case "Crit":
                    handler = On_CritUpdateEvent;
                    break;
            }
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Only AttackFreq has a named firing method here.
        /// </summary>
        public void FireAttackFreqUpdateEvent()
        {
            OnTriggerAttributeEvent("AttackFreq");
        }

        private void GetRow(string attributeName, out string cost, out float effect)
        {
            // Stays 0 when no saved attribute has the name.
            int level = 0;
            foreach (AttributeData data in DataClassHandler<GameData>.data.GetAttributeDataList())
            {
                // No break, so the last match gives the level.
                if (data.GetData().attributeName == attributeName)
                {
                    level = data.GetLevel();
                }
            }
            // The name picks the table; the level is the row key.
            switch (attributeName)
            {
                case "AttackFreq":
                    TDAttackFreq attackFreq = TDAttackFreqTable.GetData(level);
                    cost = attackFreq.unlockCost;
                    effect = attackFreq.effect;
                    return;
                case "Income":
                    TDIncome income = TDIncomeTable.GetData(level);
                    cost = income.unlockCost;
                    effect = income.effect;
                    return;
                case "Speed":
                    TDSpeed speed = TDSpeedTable.GetData(level);
                    cost = speed.unlockCost;
                    effect = speed.effect;
                    return;
                // Any other name, unknown ones too, reads the Crit table.
                default: // Crit
                    TDCrit crit = TDCritTable.GetData(level);
                    cost = crit.unlockCost;
                    effect = crit.effect;
                    return;
            }
        }
    }
}
