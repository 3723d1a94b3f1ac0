namespace Ixberex
{
    /// <summary>
    /// A plain singleton, created on first use.
    /// </summary>
    public class TSingleton<T> where T : class, new()
    {
        private static T s_Instance;

        public static T S
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new T();
                }
                return s_Instance;
            }
        }
    }
}
