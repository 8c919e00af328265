/*
 * Base for outgoing breakpoint commands. Message accepts a dcp_bkpt_cmd, and GetData serializes it
 * with addr and len in network byte order. Reading Message returns null and SetData does nothing,
 * so incoming data is not parsed. Each subclass supplies MessageCode.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;
using static BELNEZO.Communication.ComProxyNative;
using BELNEZO.Communication;

namespace BELNEZO.Communication.Messages
{
    public abstract class BkptBaseMessage : AbstractMessage
    {
        dcp_bkpt_cmd bkpt_cmd;
        int dataToSendLength = 0;

        public BkptBaseMessage() : base() { }
        public BkptBaseMessage(IConnectionCtx connection) : base(connection) { }

        public override object Message
        {
            get
            {
                return null;
            }
            set
            {
                // For BKPT_CLR_ALL the value is dropped, leaving bkpt_cmd null and the length 0,
                // so GetData returns a released empty buffer.
                if (MessageCode == DCP_MESSAGES.BKPT_CLR_ALL)
                {
                    return;
                }
                bkpt_cmd =(dcp_bkpt_cmd) value;
                dataToSendLength = Marshal.SizeOf(bkpt_cmd);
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
            MessageData ret = new MessageData(dataToSendLength);
            lock (this)
            {
                try
                {
                    // Without a command set through Message there is nothing to write, and the
                    // buffer is released.
                    if (bkpt_cmd != null)
                    {
                        // type and flags are copied as they are; only the 32-bit addr and len are
                        // swapped.
                        dcp_bkpt_cmd cmd = new dcp_bkpt_cmd { type = bkpt_cmd.type, flags = bkpt_cmd.flags };
                        cmd.addr = (uint)(IPAddress.HostToNetworkOrder((int)(bkpt_cmd.addr)));
                        cmd.len = (uint)(IPAddress.HostToNetworkOrder((int)(bkpt_cmd.len)));
                        Marshal.StructureToPtr(cmd, ret, true);
                    }
                    else
                    {
                        ret.CleanUp();
                    }
                }
                catch
                {
                    ret.CleanUp();
                }

            }

            return ret;

        }

        public override void SetData(IntPtr Data, int length)
        {
        }

    }
}
