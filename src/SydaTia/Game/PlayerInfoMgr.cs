/*
 * Static shorthands over the saved game data; adding coins also sends OnCoinsAdd with the amount.
 */
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// The player's saved GameData.
    /// </summary>
    public class PlayerInfoMgr : DataClassHandler<GameData>
    {
        /// <summary>
        /// One recorder shared by every instance and handed to the base constructor.
        /// </summary>
        public static DataDirtyRecorder dataDirtyRecorder = new DataDirtyRecorder();

        public PlayerInfoMgr() : base(dataDirtyRecorder)
        {
        }

        public static BigInteger playerCoins
        {
            get { return data.GetCoins(); }
        }

        public static BigInteger playerExp
        {
            get { return data.GetExpCount(); }
        }

        public static void AddCoins(BigInteger count)
        {
            data.AddGoldCount(count);
            TSingleton<EventSystem>.S.Send<EventID>(EventID.OnCoinsAdd, count);
        }

        /// <summary>
        /// Moves the saved mission number on; it sends no event.
        /// </summary>
        public static void AddMissionNumber()
        {
            data.AddMissionNum();
        }
    }
}
