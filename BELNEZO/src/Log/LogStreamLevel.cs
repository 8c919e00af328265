/*
 * Level flags, one bit each, so a mask such as Error|Warning (0x06) selects several; None is 0.
 */
using System;

namespace BELNEZO.Log
{
  [Serializable()]
  [Flags()]
  public enum LogStreamLevel : uint
  {
    None = 0x00000000,
    Failure = 0x00000001,
    Error = 0x00000002,
    Warning = 0x00000004,
    Notice = 0x00000008,
    Information = 0x00000010,
    Debug = 0x00000020,
    Trace = 0x00000040,
    Custom = 0x00000080
  }
}
