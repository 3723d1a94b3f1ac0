namespace Ixberex
{
    /// <summary>
    /// Nothing of it is used beyond start-up.
    /// </summary>
    public class PurchaseModule : TSingleton<PurchaseModule>
    {
        public void Init()
        {
            Log.i("PurchaseModule init");
        }
    }
}
