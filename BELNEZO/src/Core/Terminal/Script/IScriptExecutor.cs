/*
 * Contract to run a script file through the given AT sender and receiver, or stop it through
 * Break.
 */
namespace BELNEZO.Core.Terminal.Script
{
    public interface IScriptExecutor
    {
        void Execute(string scriptFilePath, IATCommandExecutor atCommandExecutor, IATResponseReceiver atResponseReceiver);
        void Break();
    }
}
