/*
 * Only one flag, SUSPENDED at 0x01; zero has no named member.
 */
namespace BELNEZO.DeviceManager.KDWP
{
  internal enum SuspendStatus : byte
  {
    SUSPENDED = 0x01
  }
}
