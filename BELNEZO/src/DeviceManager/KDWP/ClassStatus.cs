/*
 * Class status values, each a distinct bit, so they can be combined.
 */
namespace BELNEZO.DeviceManager.KDWP
{
  public enum ClassStatus
  {
    VERIFIED = 0x0001,
    PREPARED = 0x0002,
    INITIALIZED = 0x0004,
    ERROR = 0x0008
  }
}
