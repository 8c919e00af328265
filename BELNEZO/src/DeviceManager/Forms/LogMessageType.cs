/*
 * Three log message types, numbered 0 to 2 in declaration order.
 */
using System.Windows.Forms;

namespace BELNEZO.DeviceManager.Forms
{
  public enum LogMessageType
  {
    KDWP,
    EDA,
    JAVA
  }
}
