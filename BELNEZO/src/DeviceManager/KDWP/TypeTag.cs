/*
 * Three type tags numbered from 1; a zero byte matches no member.
 */
namespace BELNEZO.DeviceManager.KDWP
{
  public enum TypeTag : byte
  {
    CLASS = 1,
    INTERFACE = 2,
    ARRAY = 3
  }
}
