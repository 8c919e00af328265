/*
 * Provides the common body for timer commands that carry only a timer id. SysTimerBaseMessage
 * stores a dcp_sys_timer_cmd assigned to Message along with its marshalled size. GetData writes a
 * fresh one holding timer_id in network byte order. SysTimerResumeMessage adds only the
 * SYS_TIMERRESUME code, and SetData ignores incoming data.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;

namespace BELNEZO.Communication.Messages
{
    abstract public class SysTimerBaseMessage : AbstractMessage
	{
        int dataToSendLength = 0;
        ComProxyNative.dcp_sys_timer_cmd cmd;

		public SysTimerBaseMessage()
			: base()
		{
		}
        public SysTimerBaseMessage(IConnectionCtx connection) : base(connection) { }

        public override object Message
        {
            get { return this.cmd; }
            set { this.cmd = (ComProxyNative.dcp_sys_timer_cmd)value;
            dataToSendLength = Marshal.SizeOf(cmd);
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

            MessageData data = new MessageData(dataToSendLength);
            ComProxyNative.dcp_sys_timer_cmd msg;

            lock (this)
            {
                try
                {
                    msg = new ComProxyNative.dcp_sys_timer_cmd();
                    // timer_id is the only field copied; the cast through int keeps the bit
                    // pattern of values above int.MaxValue.
                    msg.timer_id = (uint)IPAddress.HostToNetworkOrder((int)cmd.timer_id);

                    Marshal.StructureToPtr(msg, data, true);

                }
                catch
                {
                    // On failure CleanUp is called and the buffer is still returned.
                    data.CleanUp();
                }
            }
            return data;
		}

        public override void SetData(System.IntPtr Data, int length)
        {
        }
    }
    /// <summary>
    /// Declares no constructors, so only the parameterless one exists and an instance cannot be
    /// given a connection context.
    /// </summary>
    public class SysTimerResumeMessage : SysTimerBaseMessage
    {
        public override ComProxyNative.DCP_MESSAGES MessageCode
        {
            get { return ComProxyNative.DCP_MESSAGES.SYS_TIMERRESUME; }
        }
    }
}
