namespace BELNEZO.DeviceManager.KDWP
{
  // This enum corresponds to Request.EventRequest.Set mod field
  public enum ModKind : byte
  {
    COUNT = 1,
    CONDITIONAL = 2,
    THREAD_ONLY = 3,
    CLASS_ONLY = 4,
    CLASS_MATCH = 5,
    CLASS_EXCLUDE = 6,
    LOCATION_ONLY = 7,
    EXCEPTION_ONLY = 8,
    FIELD_ONLY = 9,
    STEP = 10,
    INSTANCE_ONLY = 11
  }
}
