/*
 * Contract that yields an AT response string through an out parameter plus a bool result.
 */
namespace BELNEZO.Core.Terminal.Script
{
    public interface IATResponseReceiver
    {
        bool ReceiveATResponse(out string atResponse);
    }
}
