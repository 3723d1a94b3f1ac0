/*
 * The outcome a panel's back-key handler reports; AbstractPanel's default returns
 * PROCESS_AND_BLOCK.
 */
namespace Ixberex
{
    public enum BackKeyCodeResult
    {
        PROCESS_AND_BLOCK,
    }
}
