/*
 * Names of engine panels, such as GuideHandPanel, which GuideShowControl opens.
 */
namespace Ixberex
{
    public enum EngineUI
    {
        FloatMessagePanel,
        MsgBoxPanel,
        HighlightMaskPanel,
        GuideHandPanel,
        MaskPanel,
        ColorFadeTransition,
    }
}
