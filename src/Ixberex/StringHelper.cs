namespace Ixberex
{
    public static class StringHelper
    {
        /// <summary>Below 1000 as is, then two decimals and a unit: 1234 is "1.23K".</summary>
        public static string FormatBigMoney(BigInteger money)
        {
            return Format(money, true);
        }

        /// <summary>The units of FormatBigMoney without decimals: 1234 is "1K".</summary>
        public static string FormatBigBonus(BigInteger money)
        {
            return Format(money, false);
        }

        private static string Format(BigInteger money, bool decimals)
        {
            if (money < 1000)
            {
                return money.ToString();
            }
            // Units K, M, B, T, then aa, ab, ... az, ba, ...
            int group = (money.ToString().Length - 1) / 3;
            System.Numerics.BigInteger unitSize = System.Numerics.BigInteger.Pow(1000, group);
            string unit;
            if (group <= 4)
            {
                unit = "KMBT"[group - 1].ToString();
            }
            else
            {
                unit = string.Concat((char)('a' + (group - 5) / 26), (char)('a' + (group - 5) % 26));
            }
            string whole = (money.value / unitSize).ToString();
            if (!decimals)
            {
                return whole + unit;
            }
            System.Numerics.BigInteger cents = money.value % unitSize * 100 / unitSize;
            return whole + "." + cents.ToString("00") + unit;
        }
    }
}
