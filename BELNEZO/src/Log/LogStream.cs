/*
 * Log stream identifiers as consecutive uint values from Unknown at 0, marked serializable.
 */
using System;

namespace BELNEZO.Log
{
  [Serializable()]
  public enum LogStream : uint
  {
    Unknown = 0,
    Debug = 1,
    Kernel = 2,
    KernelExt = 3,
    Internal = 4
  }
}
