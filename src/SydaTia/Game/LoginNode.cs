/*
 * Final start-up step: it logs its name and finishes on its first execute.
 */
using Ixberex;

namespace SydaTia.Game
{
    public class LoginNode : ExecuteNode
    {
        public LoginNode()
        {

        }

        public override void OnExecute()
        {
            Log.i("ExecuteNode:" + this.GetType().Name);
            isFinish = true;
        }
    }
}
