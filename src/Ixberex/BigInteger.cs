/*
 * A reference-type wrapper over System.Numerics.BigInteger. Values come from decimal strings, ints
 * and longs. Each arithmetic operator returns a new instance, so a wrapped value never changes.
 * Comparisons and ToString use the wrapped value, and ToInt64 narrows it back to a long.
 */
using System.Globalization;

namespace Ixberex
{
    /// <summary>
    /// A whole number of any size. A class, so callers may test it against null.
    /// </summary>
    public class BigInteger
    {
        private readonly System.Numerics.BigInteger m_Value;

        private BigInteger(System.Numerics.BigInteger value)
        {
            m_Value = value;
        }

        public BigInteger(string value)
        {
            // Parses with the invariant culture and NumberStyles.Integer, which allows an optional
            // sign and surrounding whitespace. "1,000" and "1e3" throw FormatException.
            m_Value = System.Numerics.BigInteger.Parse(value, CultureInfo.InvariantCulture);
        }

        public BigInteger(long value)
        {
            m_Value = value;
        }

        internal System.Numerics.BigInteger value
        {
            get { return m_Value; }
        }

        /// <summary>
        /// Implicit conversions let plain numbers mix in: in x + 1, the 1 is converted to a
        /// BigInteger first.
        /// </summary>
        public static implicit operator BigInteger(int value) { return new BigInteger(value); }
        public static implicit operator BigInteger(long value) { return new BigInteger(value); }

        public static BigInteger operator +(BigInteger a, BigInteger b) { return new BigInteger(a.m_Value + b.m_Value); }
        public static BigInteger operator -(BigInteger a, BigInteger b) { return new BigInteger(a.m_Value - b.m_Value); }
        public static BigInteger operator *(BigInteger a, BigInteger b) { return new BigInteger(a.m_Value * b.m_Value); }
        /// <summary>
        /// Division truncates toward zero, so -7 / 2 gives -3; dividing by zero throws
        /// DivideByZeroException.
        /// </summary>
        public static BigInteger operator /(BigInteger a, BigInteger b) { return new BigInteger(a.m_Value / b.m_Value); }
        public static BigInteger operator -(BigInteger a) { return new BigInteger(-a.m_Value); }
        /// <summary>
        /// == is not overloaded, so it compares references: two separate instances holding 5 are
        /// not ==, though 5 &lt;= 5 holds.
        /// </summary>
        public static bool operator <(BigInteger a, BigInteger b) { return a.m_Value < b.m_Value; }
        public static bool operator <=(BigInteger a, BigInteger b) { return a.m_Value <= b.m_Value; }
        public static bool operator >(BigInteger a, BigInteger b) { return a.m_Value > b.m_Value; }
        public static bool operator >=(BigInteger a, BigInteger b) { return a.m_Value >= b.m_Value; }

        /// <summary>Throws where the value does not fit a long.</summary>
        public static long ToInt64(BigInteger v)
        {
            // The explicit cast throws OverflowException outside the long range, for example at
            // 2^63.
            return (long)v.m_Value;
        }

        public override string ToString()
        {
            return m_Value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
