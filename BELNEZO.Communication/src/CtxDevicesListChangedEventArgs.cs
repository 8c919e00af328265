/*
 * Carries one change to the communication proxy's known-devices list: the kind of change and the
 * changed item's descriptor. Both are set once in the constructor and only read afterwards. They
 * match the two parameters of IConnectionCtx.OnDeviceInfoReceived, and
 * IConnectionCtx.DeviceInfoReceived is declared with this type.
 */
using System;

namespace BELNEZO.Communication
{
    public class CtxDevicesListChangedEventArgs:EventArgs
    {
        private ComProxyNative.CP_DEVINFO changeType;
        private ComProxyNative.cp_dinf changedItem;

        public CtxDevicesListChangedEventArgs(ComProxyNative.CP_DEVINFO changeType, ComProxyNative.cp_dinf changedItem)
        {
            this.changeType = changeType;
            this.changedItem = changedItem;
        }

        public ComProxyNative.CP_DEVINFO ChangeType
        {
            get
            {
                return this.changeType;
            }
        }

        public ComProxyNative.cp_dinf ChangedItem
        {
            get
            {
                return this.changedItem;
            }
        }
    }
}
