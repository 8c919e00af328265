/*
 * Value tags held in one byte; members are out of numeric order, so check every value before
 * adding one.
 */
namespace BELNEZO.DeviceManager.KDWP
{
  public enum Tag : byte
  {
    ARRAY = 91,
    BYTE = 66,
    CHAR = 67,
    OBJECT = 76,
    FLOAT = 70,
    DOUBLE= 68,
    INT = 73,
    LONG = 74,
    SHORT = 83,
    VOID = 86,
    BOOLEAN = 90,
    STRING = 115,
    THREAD = 116,
    THREAD_GROUP = 103,
    CLASS_LOADER = 108,
    CLASS_OBJECT = 99
  }
}
