/*
 * Shared body for application-control messages. The payload is one dcp_app_msg whose three numeric
 * parameters travel in network byte order, and subclasses choose only the message code. Setting
 * Message stores the struct and records its marshaled size, which GetData uses to size the buffer,
 * so Message must be set before GetData. SetData parses an incoming buffer back into host order.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;
using static BELNEZO.Communication.ComProxyNative;

namespace BELNEZO.Communication.Messages
{
    public abstract class AppBaseMessage : AbstractMessage
    {
        dcp_app_msg msg;
        int dataToSendLength = 0;

        protected abstract DCP_MESSAGES GetAppMessageCode();


        public AppBaseMessage() : base() { }
        public AppBaseMessage(IConnectionCtx connection) : base(connection) { }


        public override object Message
        {
            get
            {
                return msg;
            }
            set
            {
                msg = (dcp_app_msg)value;
                // The length is fixed by the struct layout, not by its contents.
                dataToSendLength = Marshal.SizeOf(msg);
            }
        }
        public override DCP_MESSAGES MessageCode
        {
            get
            {
                return GetAppMessageCode();
            }
        }
        public override int MessageLength
        {
            get
            {
                return dataToSendLength;
            }
        }

        public override MessageData GetData()
        {
            MessageData ret = new MessageData(this.MessageLength);

            lock (this)
            {
                try
                {
                    // The copy is swapped so the stored msg stays in host order; name is copied
                    // without any byte swapping.
                    dcp_app_msg tmpMsg = new dcp_app_msg();
                    // The unchecked uint-to-int cast keeps the bits, so on a little-endian host
                    // 0x01020304 becomes 0x04030201.
                    tmpMsg.param1 = (uint)IPAddress.HostToNetworkOrder((int)msg.param1);
                    tmpMsg.param2 = (uint)IPAddress.HostToNetworkOrder((int)msg.param2);
                    tmpMsg.param3 = (uint)IPAddress.HostToNetworkOrder((int)msg.param3);
                    tmpMsg.name = msg.name;

                    Marshal.StructureToPtr(tmpMsg, ret, true);
                }
                catch
                {
                    // On failure the buffer is released but still returned to the caller.
                    ret.CleanUp();
                }
            }
            return ret;
        }

        public override void SetData(IntPtr Data, int length)
        {

            try
            {
                msg = new dcp_app_msg();
                // This fills the fresh instance in place from the native buffer; the length
                // argument is not consulted.
                Marshal.PtrToStructure(Data, msg);

                msg.param1 = (uint)IPAddress.NetworkToHostOrder((int)msg.param1);
                msg.param2 = (uint)IPAddress.NetworkToHostOrder((int)msg.param2);
                msg.param3 = (uint)IPAddress.NetworkToHostOrder((int)msg.param3);
            }
            finally
            {
                // This runs even if parsing throws, and the exception still propagates afterwards.
                OnMessageChanged();
            }
        }
    }
}
