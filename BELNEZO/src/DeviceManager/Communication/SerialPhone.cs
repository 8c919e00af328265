/*
 * Represents a phone reached through a local port and addressed only by a modem line and a data
 * line. Its address type is pinned to CP_PORT_COM after construction, after address changes and
 * after deserialization. Changing the address of a phone that is not connected goes through a
 * close-then-reopen sequence: the new address is cached, the connection's Closed event applies it,
 * a fresh connection context is created through CommunicationService, and the device is opened
 * again.
 */
using System;
using System.Runtime.Serialization;
using BELNEZO.Communication;
using static BELNEZO.Communication.ComProxyNative;
using BELNEZO.DeviceManager.Services;
using System.Xml;

namespace BELNEZO.DeviceManager.Communication
{
    [Serializable]
    public class SerialPhone : AbstractPhone
    {
        /// <summary>
        /// Constructor of SerialPhone
        /// </summary>
        public SerialPhone()
        {
            this.phoneAddr.type = CP_PORT.CP_PORT_COM;
            this.phoneAddr.ctype = CP_COMM.CP_COMM_USB;
            this.phoneAddr.remoteAddr = 0;
            this.phoneAddr.remotePort = 0;
            this.phoneAddr.modemPort.line = 0;
            this.phoneAddr.dataPort.line = 0;
        }

        /// <summary>
        /// Constructor of SerialPhone with address info
        /// </summary>
        /// <param name="modemLine">Modem line number</param>
        /// <param name="dataLine">Data line number</param>
        public SerialPhone(CP_COMM ctype, ushort modemLine, ushort dataLine)
        {
            // Remote address and port are zeroed because the phone is local; only the link type
            // and the two lines come from the caller.
            this.phoneAddr.type = CP_PORT.CP_PORT_COM;
            this.phoneAddr.ctype = ctype;
            this.phoneAddr.remoteAddr = 0;
            this.phoneAddr.remotePort = 0;
            this.phoneAddr.modemPort.line = modemLine;
            this.phoneAddr.dataPort.line = dataLine;
        }

        protected SerialPhone(SerializationInfo serializationInfo, StreamingContext context)
            : base()
        {
        }

        /// <summary>
        /// Returns phone location
        /// </summary>
        public override string PhoneLocationString
        {
            get
            {
                return "local";
            }
        }

        /// <summary>
        /// Returns phone ports
        /// </summary>
        public override string PhonePortsString
        {
            get
            {
                if (this.phoneAddr != null && this.phoneAddr.modemPort != null && this.phoneAddr.dataPort != null)
                {
                    // A zero modem line prints as a dash, so modem 0 with data 3 gives "-/3" and
                    // modem 2 with data 3 gives "2/3".
                    return string.Format("{0}/{1}", (phoneAddr.modemPort.line == 0) ? "-" : phoneAddr.modemPort.line.ToString(), this.phoneAddr.dataPort.line);
                }
                else
                {
                    return "error";
                }
            }
        }

        /// <summary>
        /// Returns string representation of the phone address and port.
        /// </summary>
        public override string PhoneAddressString
        {
            get
            {
                return PhonePortsString;
            }
        }

        /// <summary>
        /// Set phone address values
        /// </summary>
        /// <param name="addressInfo"></param>
        public override void SetPhoneAddress(cp_addr addressInfo)
        {
            // A null address, or a missing PhoneService, leaves the current address untouched and
            // raises no error.
            if (addressInfo != null)
            {

                PhoneService phoneService = ApplicationManager.GetService<PhoneService>();

                if (phoneService != null)
                {
                    // Only the not-connected state takes the close path; a connected phone gets
                    // the new address applied at once in the else branch.
                    if (this.State != CP_DEVICE.CP_DEVICE_CONNECTED)
                    {
                        // if not closed - close, unsubscribe and set new ports
                        if (Connection != null && Connection.CloseDevice())
                        {
                            // CloseDevice returned true, so the address is held here until the
                            // Closed event fires and Connection_Closed applies it once the port is
                            // released.
                            cachedAddressInfo = addressInfo;
                            Connection.Closed += Connection_Closed;
                            return;
                        }
                        else
                        {
                            // With no connection, or when closing failed, the address is applied
                            // directly, and the type is reset to COM whatever the incoming address
                            // held.
                            base.SetPhoneAddress(addressInfo);
                            this.PhoneAddress.type = CP_PORT.CP_PORT_COM;

                            return;
                        }
                    }
                    else
                    {
                        base.SetPhoneAddress(addressInfo);
                        this.PhoneAddress.type = CP_PORT.CP_PORT_COM;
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
            // After the base restores its state, the address is normalised to a local COM address,
            // overwriting any remote values the base restored.
            this.phoneAddr.type = CP_PORT.CP_PORT_COM;
            this.phoneAddr.remoteAddr = 0;
            this.phoneAddr.remotePort = 0;
        }

        protected override void Deserialize(XmlReader reader)
        {
            base.Deserialize(reader);
            this.phoneAddr.type = CP_PORT.CP_PORT_COM;
            this.phoneAddr.remoteAddr = 0;
            this.phoneAddr.remotePort = 0;
        }

        void Connection_Closed(object sender, CtxEventArgs e)
        {
            // A close event without a context does nothing, leaving both the cached address and
            // the subscription in place.
            if (e.Context != null)
            {
                if (cachedAddressInfo != null)
                {
                    base.SetPhoneAddress(cachedAddressInfo);
                    this.PhoneAddress.type = CP_PORT.CP_PORT_COM;
                }
                // Unsubscribing keeps a later close of the same context from reapplying an address
                // or reopening the device.
                e.Context.Closed -= Connection_Closed;

                // create new connection context and open

                CommunicationService communicationService = ApplicationManager.GetService<CommunicationService>();
                // The device is reopened only when a new connection context could be created; the
                // cache is cleared either way, so a failed reopen keeps the new address but leaves
                // the port closed.
                if (communicationService != null && communicationService.CreateConnectionCtx(this) != null)
                {
                    Connection.OpenDevice();
                }

                cachedAddressInfo = null;
            }
        }
    }
}
