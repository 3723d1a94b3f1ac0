namespace Ixberex
{
    /// <summary>
    /// A part of the application: woken when it is added, updated each frame.
    /// </summary>
    public abstract class AbstractModule
    {
        internal void AwakeCom()
        {
            OnComAwake();
        }

        internal void UpdateCom()
        {
            OnComUpdate();
        }

        protected virtual void OnComAwake()
        {
        }

        protected virtual void OnComUpdate()
        {
        }
    }
}
