/*
 * Wraps a float. A float converts into it implicitly; reading it back needs an explicit cast, as
 * in (float)e.
 */
namespace Ixberex
{
    /// <summary>
    /// Holds a float.
    /// </summary>
    public struct EFloat
    {
        private float m_Value;

        public static implicit operator EFloat(float value)
        {
            return new EFloat { m_Value = value };
        }

        public static explicit operator float(EFloat value)
        {
            return value.m_Value;
        }
    }
}
