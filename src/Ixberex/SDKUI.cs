/*
 * Ids of the SDK panels, usable as keys for UIDataTable and UIMgr.
 */
namespace Ixberex
{
    public enum SDKUI
    {
        AdTestPanel,
        NativeBannerTestPanel,
        AdDisplayer,
        FBTestPanel,
        FBLoginPanel,
        FBLogoutPanel,
        FBPlayerInfoPanel,
        FBRankPanel,
    }
}
