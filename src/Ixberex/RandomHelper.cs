/*
 * Shared random integers, all drawn from one generator.
 */
namespace Ixberex
{
    public static class RandomHelper
    {
        private static System.Random s_Random = new System.Random();

        /// <summary>
        /// Setting it replaces the generator, so the same seed repeats the same sequence.
        /// </summary>
        public static int seed
        {
            set { s_Random = new System.Random(value); }
        }

        /// <summary>The maximum is excluded.</summary>
        public static int Range(int min, int max)
        {
            return s_Random.Next(min, max);
        }
    }
}
