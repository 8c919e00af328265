using System;

namespace BELNEZO.Communication
{
    /// <summary>
    /// Event data for a proxy port, holding its address descriptor and status. Both are readonly
    /// after construction.
    /// </summary>
    public class ProxyPortEventArgs : EventArgs
    {
        private readonly ComProxyNative.cp_addr cpAddr;
        private readonly ComProxyNative.cp_stat cpStat;
        public ComProxyNative.cp_addr CpAddr
        {
            get { return cpAddr; }
        }

        public ComProxyNative.cp_stat CpStat
        {
            get { return cpStat; }
        }

        public ProxyPortEventArgs(ComProxyNative.cp_addr cpAddr, ComProxyNative.cp_stat cpStat)
        {
            this.cpAddr = cpAddr;
            this.cpStat = cpStat;
        }
    }

    /// <summary>
    /// Event arguments passed to PhoneStateChanged event handler.
    /// Contains reference to <see cref="BELNEZO.Communication.Phone"/> object, 
    /// that caused this event and it's current <see cref="BELNEZO.Communication.ComProxyNative.CP_DEVICE"/> status
    /// </summary>
    public class PhoneEventArgs: EventArgs
    {
        private IPhone phone;
        private ComProxyNative.DCP_FUNC funcMask;

        /// <summary>
        /// Creates new instance of <see cref="BELNEZO.Communication.PhoneEventArgs"/> object
        /// </summary>
        /// <param name="phone">reference to <see cref="BELNEZO.Communication.Phone"/> object, 
        /// that caused this event and it's current <see cref="BELNEZO.Communication.ComProxyNative.CP_DEVICE"/> status</param>
        public PhoneEventArgs(IPhone phone)
            : this(phone, (ComProxyNative.DCP_FUNC)0)
        {}

        /// <summary>
        /// A funcMask of 0 is what the single-argument constructor passes when no functionality is
        /// reported.
        /// </summary>
        public PhoneEventArgs(IPhone phone, ComProxyNative.DCP_FUNC funcMask)
        {
            this.phone = phone;
            this.funcMask = funcMask;
        }


        /// <summary>
        /// Reference to phone object, that caused PhoneStateChanged event and it's current state
        /// </summary>
        public IPhone Phone
        {
            get
            {
                return this.phone;
            }
        }

        /// <summary>
        /// The functionality mask reported with the change. It is 0 unless the caller supplied one.
        /// </summary>
        public ComProxyNative.DCP_FUNC FunctionalityMask
        {
            get
            {
                return this.funcMask;
            }
        }



    }
}
