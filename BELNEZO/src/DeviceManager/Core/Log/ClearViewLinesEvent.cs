/*
 * Bit flags that can be combined; Never is zero, meaning no flag is set.
 */
using System;

namespace BELNEZO.DeviceManager.Core.Log
{
    [Flags]
    public enum ClearViewLinesEvent : uint
    {
        Never = 0,
        HandsetConnection = 0x01,
        HandsetDisconnection = 0x02,
    }
}
