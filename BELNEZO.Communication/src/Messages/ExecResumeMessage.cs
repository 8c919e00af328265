/*
 * Serializes an EXEC_RESUME command. The Message setter stores a dcp_exec_cmd and its marshalled
 * size. GetData writes a copy with addr and len in network byte order and type copied unchanged.
 * SetData ignores its input, and the Message getter always returns null.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;

namespace BELNEZO.Communication.Messages
{
    public class ExecResumeMessage : AbstractMessage
    {
        int dataToSendLength = 0;
        ComProxyNative.dcp_exec_cmd exec_cmd;

        public ExecResumeMessage()
            : base()
        {
        }

        public ExecResumeMessage(IConnectionCtx connection) : base(connection) { }

        public override object Message
        {
            get { return null; }
            set
            {
                exec_cmd = (ComProxyNative.dcp_exec_cmd)value;
                dataToSendLength = Marshal.SizeOf(exec_cmd);
            }
        }

        public override ComProxyNative.DCP_MESSAGES MessageCode
        {
            get { return ComProxyNative.DCP_MESSAGES.EXEC_RESUME; }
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
            MessageData data = new MessageData(dataToSendLength);
            lock (this)
            {
                try
                {
                    // type is copied as is, while the 32-bit addr and len are swapped through int
                    // casts that keep the bit pattern of values above int.MaxValue.
                    ComProxyNative.dcp_exec_cmd cmd = new ComProxyNative.dcp_exec_cmd { type = exec_cmd.type };
                    cmd.addr = (uint)IPAddress.HostToNetworkOrder((int)exec_cmd.addr);
                    cmd.len = (uint)IPAddress.HostToNetworkOrder((int)exec_cmd.len);

                    // The true argument makes StructureToPtr free any existing contents at the
                    // destination before writing.
                    Marshal.StructureToPtr(cmd, data, true);
                }
                catch
                {
                    // On failure CleanUp is called and the buffer is still returned; the exception
                    // is not passed on.
                    data.CleanUp();
                }
            }

            return data;
        }

        public override void SetData(System.IntPtr Data, int length)
        {
        }
    }
}
