/*
 * Shared string constants for event or key names and click sound identifiers, so senders and
 * listeners use the same spelling.
 */
namespace SydaTia.Game
{
	public class Define
	{
		public const string AD_SHOP_REWARD = "ShopReward";
		public const string BONUS_CLICKED = "BonusClicked";
		public const string BUZZ_STATE = "BuzzState";
        /// <summary>
        /// The click sound names follow one numbered pattern, 401 to 408 in declared order.
        /// </summary>
        public const string ON_BITCOIN_CLICK = "CLICK_SOUND_401";
        public const string ON_PHONE_CLICK = "CLICK_SOUND_402";
        public const string ON_GOLD_CLICK = "CLICK_SOUND_403";
        public const string ON_CAR_CLICK = "CLICK_SOUND_404";
        public const string ON_SPIRIT_CLICK = "CLICK_SOUND_405";
        public const string ON_SEED_CLICK = "CLICK_SOUND_406";
        public const string ON_RELNAME_CLCK = "CLICK_SOUND_407";
        public const string ON_JADE_CLICK = "CLICK_SOUND_408";

    }
}
