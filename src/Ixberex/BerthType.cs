/*
 * Three positions, Center, Top and Bottom, valued 0 to 2 in declared order.
 */
namespace Ixberex
{
    public enum BerthType
    {
        Center,
        Top,
        Bottom,
    }
}
