/*
 * Models a phone reached over the network. The inherited phoneAddr holds its comm type, remote
 * address, port, and modem and data line numbers, and its port type is forced back to remote after
 * construction, every address change and deserialization. The string properties build display text
 * from those fields. A new address arriving while the phone is not opened and its link closes is
 * deferred: it is cached, then the Closed handler applies it, unsubscribes, creates a fresh
 * connection context and reopens the device.
 */
using System;
using BELNEZO.Communication;
using System.Runtime.Serialization;
using BELNEZO.DeviceManager.Services;
using System.Xml;
using System.Net;

namespace BELNEZO.DeviceManager.Communication
{
    [Serializable]
    public class RemotePhone : AbstractPhone
    {
        #region ==== Construction & Serialization ===============================

        /// <summary>
        /// Defaults to a remote TCP link with zero address, port and line numbers.
        /// </summary>
        public RemotePhone()
        {
            phoneAddr.type = ComProxyNative.CP_PORT.CP_PORT_REMOTE;
            phoneAddr.ctype = ComProxyNative.CP_COMM.CP_COMM_TCP;
            phoneAddr.remoteAddr =  0;
            phoneAddr.remotePort = 0;
            phoneAddr.modemPort.line = 0; 
            phoneAddr.dataPort.line = 0;
        }

        public RemotePhone(ComProxyNative.CP_COMM ctype, 
                           uint addr, ushort port, ushort modemLine, ushort dataLine)
        {
            phoneAddr.type = ComProxyNative.CP_PORT.CP_PORT_REMOTE;
            phoneAddr.ctype = ctype;
            phoneAddr.remoteAddr = addr;
            phoneAddr.remotePort = port;
            phoneAddr.modemPort.line = modemLine;
            phoneAddr.dataPort.line = dataLine;
        }
        
        protected RemotePhone(SerializationInfo serializationInfo,
                            StreamingContext context)
        {
        }
        #endregion

        #region ==== Operations ================================================

        public override string PhoneLocationString 
        {
            get 
            {
                IPAddress ha = new IPAddress((long)(uint)IPAddress.NetworkToHostOrder((int)PhoneAddress.remoteAddr));
                return String.Format("{0}:{1}", ha, PhoneAddress.remotePort);
            }
        }

        public override string PhonePortsString 
        {
            get {
                if (phoneAddr == null
                    || phoneAddr.modemPort == null
                    || phoneAddr.dataPort == null)
                {
                    return "error";
                }

                // A modem line of zero shows as a dash: modem 0 with data 3 gives "-/3", and modem
                // 2 with data 3 gives "2/3".
                return String.Format("{0}/{1}",
                                     phoneAddr.modemPort.line == 0
                                        ? "-"
                                        : phoneAddr.modemPort.line.ToString(),
                                     phoneAddr.dataPort.line);
            }
        }

        public override string PhoneAddressString 
        {
            get 
            {
                return String.Format("{0} at {1}", PhonePortsString, PhoneLocationString);
            }
        }

        public override void SetPhoneAddress(ComProxyNative.cp_addr addressInfo)
        {
            // A null address or a missing PhoneService leaves the phone unchanged.
            if (addressInfo != null)
            {
                PhoneService svc = ApplicationManager.GetService<PhoneService>();

                if (svc != null)
                {
                    // Outside the opened state a link that is open is rebuilt for the new address.
                    // In the opened state only the address is replaced.
                    if (this.State != ComProxyNative.CP_DEVICE.CP_DEVICE_OPENED)
                    {
                        // When CloseDevice reports success, the new address waits in
                        // cachedAddressInfo for Connection_Closed. With no connection or a failed
                        // close, it is applied at once.
                        if (Connection != null && Connection.CloseDevice())// close device
                        {
                            cachedAddressInfo = addressInfo;
                            // update phone address on close event
                            Connection.Closed += new EventHandler<CtxEventArgs>(Connection_Closed);
                        }
                        else
                        {
                            // update phone address
                            base.SetPhoneAddress(addressInfo);
                            // The type is reset after the base update so the address stays remote
                            // whatever type addressInfo carried.
                            PhoneAddress.type = ComProxyNative.CP_PORT.CP_PORT_REMOTE;
                        }
                    }
                    else
                    {
                        // just update address
                        base.SetPhoneAddress(addressInfo);
                        PhoneAddress.type = ComProxyNative.CP_PORT.CP_PORT_REMOTE;
                    }
                }
            }
        }

        protected override void Serialize(SerializationInfo info, StreamingContext context)
        {
            base.Serialize(info, context);
        }

        protected override void Serialize(XmlWriter writer)
        {
            base.Serialize(writer);
        }

        protected override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            base.Deserialize(info, context);
            // Restored data keeps the remote port type regardless of what was stored.
            phoneAddr.type = ComProxyNative.CP_PORT.CP_PORT_REMOTE;
        }

        protected override void Deserialize(XmlReader reader)
        {
            base.Deserialize(reader);
            phoneAddr.type = ComProxyNative.CP_PORT.CP_PORT_REMOTE;
        }

        #endregion

        #region ==== Support && Misc ===========================================s

        private void Connection_Closed(object sender, CtxEventArgs e)
        {
            // An event without a context is ignored, and the handler stays subscribed.
            if (e.Context != null)
            {
                if (cachedAddressInfo != null)
                {
                    // update phone address
                    base.SetPhoneAddress(cachedAddressInfo);
                    PhoneAddress.type = ComProxyNative.CP_PORT.CP_PORT_REMOTE;
                }

                // Removal with a new delegate works because delegates for the same target and
                // method compare equal, and it keeps later closes from rerunning this handler.
                e.Context.Closed -= new EventHandler<CtxEventArgs>(Connection_Closed);
                
                CommunicationService commSvc =
                            ApplicationManager.GetService<CommunicationService>();
                // The device is reopened only when CommunicationService exists and creates a
                // context for this phone.
                if (commSvc != null && commSvc.CreateConnectionCtx(this) != null)
                {
                    Connection.OpenDevice();
                }
                // The cache is cleared whether or not the device was reopened.
                cachedAddressInfo = null;
            }
        }
        #endregion
    }
}
