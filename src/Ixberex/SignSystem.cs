namespace Ixberex
{
    /// <summary>
    /// Nothing of it is used beyond start-up.
    /// </summary>
    public class SignSystem : TSingleton<SignSystem>
    {
        public void InitSignSystem()
        {
            Log.i("SignSystem init");
        }
    }
}
