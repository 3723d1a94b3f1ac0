/*
 * Sets up the start-up sequence by appending four nodes in run order.
 */
using Ixberex;

namespace SydaTia.Game
{
    public class StartProcessModule : AbstractStartProcess
    {
        public StartProcessModule()
        {

        }
        protected override void InitExechuteContainer()
        {
            // Order matters here: modules start only after LoadTableNode.
            Append(new InitEnvironmentNode());
            Append(new LoadTableNode());
            Append(new InitModuleNode());
            Append(new LoginNode());
        }
    }
}
