/*
 * Wraps an int. An int converts into it implicitly; reading it back needs a cast, as in (int)e.
 */
namespace Ixberex
{
    /// <summary>
    /// Holds an int.
    /// </summary>
    public struct EInt
    {
        private int m_Value;

        public static implicit operator EInt(int value)
        {
            return new EInt { m_Value = value };
        }

        public static explicit operator int(EInt value)
        {
            return value.m_Value;
        }
    }
}
