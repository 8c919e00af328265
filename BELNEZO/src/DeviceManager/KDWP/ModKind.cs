namespace BELNEZO.DeviceManager.KDWP
{
  // This enum corresponds to Request.EventRequest.Set mod field
  public enum ModKind : byte
  {
    CLASS_ONLY = 4,
    CLASS_MATCH = 5,
    LOCATION_ONLY = 7
  }
}
