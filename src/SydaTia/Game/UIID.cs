/*
 * Names the UI panels. With no explicit values, each member's number is its position, so inserting
 * a member shifts every later number.
 */
namespace SydaTia.Game
{
    public enum UIID
    {
        LogoPanel,
        PopMsgPanel,
        MessageShowPanel,
        ScoreFloatMsgPanel,
        GamingPanel,
        OfflinePanel,
        AttributePanel,
        PopOutPanel,
        StarGradePanel,
        MyGuidePanel,
        PlayerLevelPanel,
        BoxShowPanel,
        LevelUpPanel,
        PopupPanel,
    }
}
