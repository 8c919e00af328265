using System;

namespace BELNEZO.DeviceManager.KDWP
{
  /// <summary>
  /// Thread state codes taken from debugger replies; the values are wire numbers.
  /// </summary>
  internal enum ThreadStatus
  {
    ZOMBIE = 0,
    RUNNING = 1,
    SLEEPING = 2,
    MONITOR = 3,  /* Waiting to enter a monitor */
    WAIT = 4      /* Waiting in Object.wait() */
  }
}
