/*
 * Contract for something that accepts and sends one AT command string.
 */
namespace BELNEZO.Core.Terminal.Script
{
    public interface IATCommandExecutor
    {
        void SendATCommand(string atCommand);
    }
}
