namespace Ixberex
{
    /// <summary>
    /// Nothing of it is used beyond start-up.
    /// </summary>
    public class ColorModule : TSingleton<ColorModule>
    {
        public void Init()
        {
            Log.i("ColorModule init");
        }
    }
}
