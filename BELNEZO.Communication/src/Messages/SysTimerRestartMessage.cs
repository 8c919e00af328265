/*
 * Serializes a SYS_TIMERRESTART request from a dcp_sys_timer_spec set through Message, whose
 * marshalled size becomes the buffer length. GetData builds a new spec carrying only timer_id and
 * timeout_ms in network byte order and marshals it into the buffer. SetData ignores incoming data.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;

namespace BELNEZO.Communication.Messages
{
    public class SysTimerRestartMessage : AbstractMessage
	{
        int dataToSendLength = 0;
        ComProxyNative.dcp_sys_timer_spec msg;
            
		public SysTimerRestartMessage():base()
		{		
		}

        public SysTimerRestartMessage(IConnectionCtx connection) : base(connection) { }

        public override object Message
        {
            get
            {
                return msg;
            }
            set
            {
                msg = (ComProxyNative.dcp_sys_timer_spec)value;
                dataToSendLength = Marshal.SizeOf(msg);
            }
        }

        public override ComProxyNative.DCP_MESSAGES MessageCode
		{
            get { return ComProxyNative.DCP_MESSAGES.SYS_TIMERRESTART; }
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
            // This local shadows the field; this.msg is the stored spec being read.
            ComProxyNative.dcp_sys_timer_spec msg;

            lock (this)
            {
                try
                {
                    msg = new ComProxyNative.dcp_sys_timer_spec();
                    msg.timer_id = (uint)IPAddress.HostToNetworkOrder((int)this.msg.timer_id);
                    // Both fields are 32-bit; the int casts keep the bit pattern for values above
                    // int.MaxValue.
                    msg.timeout_ms = (uint)IPAddress.HostToNetworkOrder((int)this.msg.timeout_ms);

                    // The true argument tells StructureToPtr to free any existing contents at the
                    // destination first.
                    Marshal.StructureToPtr(msg,data,true);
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
