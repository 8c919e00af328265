/*
 * Declares an empty internal class with no members or behavior.
 */
namespace BELNEZO.DeviceManager.KDWP
{
    class KDWPProtocol
    {
    }
}
