namespace Ixberex
{
    /// <summary>
    /// A step of a process: OnBegin once, then OnExecute each frame until it is finished.
    /// </summary>
    public class ExecuteNode
    {
        public bool isFinish { get; set; }

        public virtual void OnBegin()
        {
        }

        public virtual void OnExecute()
        {
        }
    }
}
