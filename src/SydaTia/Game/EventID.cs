/*
 * Game event ids sent through EventSystem; OnCoinsAdd carries the count.
 */
namespace SydaTia.Game
{
    public enum EventID
    {
        OnCoinsAdd,
        OnEXPAdd,
        ShowWeaponId,
        SkillOnlock,
        WeaponOnlocl,
    }
}
