namespace BELNEZO.DeviceManager.KDWP
{
  // This enum corresponds to Request.EventRequest.Set suspendPolicy field
  public enum SuspendPolicy : byte
  {
    NONE = 0,
    EVENT_THREAD = 1,
    ALL = 2
  }
}
