/*
 * Contract for an object exposing one readable and writable AT command string.
 */
namespace BELNEZO.Core.Terminal.Script.Command
{
    public interface IATCommand
    {
        string Command
        {
            get;
            set;
        }
    }
}
