/*
 * Callback signatures for communication events: raw messages as code, pointer and length; state
 * changes; device info changes; and parameterless notifications.
 */
using System;

using BELNEZO.Communication;
using static BELNEZO.Communication.ComProxyNative;

namespace BELNEZO.DeviceManager.Communication
{
    public delegate void MessageReceivedHandler(int code, IntPtr data, int length);
    public delegate void StateChangedHandler(cp_stat stat);
    public delegate void DeviceInfoReceivedHandler(CP_DEVINFO changeType, cp_dinf changedItem);
    public delegate void FireEventHandler();
}
