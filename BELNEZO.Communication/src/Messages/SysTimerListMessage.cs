/*
 * Parses a SYS_TIMERLIST reply into a dcp_sys_timer_list: two 16-bit fields, msg_no and num, then
 * num dcp_sys_timer_descr records packed back to back. Each record's 32-bit fields are converted
 * from network to host order. The request has no body: GetData returns an empty buffer and the
 * Message setter ignores its value, so MessageLength stays 0. SetData runs under the instance lock
 * and raises OnMessageChanged whether or not parsing throws.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;

namespace BELNEZO.Communication.Messages
{
    public class SysTimerListMessage : AbstractMessage
	{
        int dataToSendLength = 0;
        ComProxyNative.dcp_sys_timer_list list;
        
		public SysTimerListMessage()
			: base()
		{		
		}

        public SysTimerListMessage(IConnectionCtx connection): base(connection) { }


        public override object Message
        {
            get { return this.list; }
            set { }
        }

		public override ComProxyNative.DCP_MESSAGES MessageCode
		{
            get { return ComProxyNative.DCP_MESSAGES.SYS_TIMERLIST; }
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
            return new MessageData(0);
		}

        public override void SetData(System.IntPtr Data, int length)
        {
            lock (this)
            {
                try
                {
                    list = new ComProxyNative.dcp_sys_timer_list();

                    int cursor = 0;

                    // A buffer shorter than the 4-byte header throws before anything is read.
                    if (length < Marshal.SizeOf(list.msg_no) + Marshal.SizeOf(list.num))
                        throw new ContextMarshalException();

                    list.msg_no = (ushort)Marshal.ReadInt16(Data, cursor);
                    cursor += Marshal.SizeOf(list.msg_no); 
                    list.msg_no = (ushort)IPAddress.NetworkToHostOrder((short)list.msg_no);

                    list.num = (ushort)Marshal.ReadInt16(Data, cursor);
                    cursor += Marshal.SizeOf(list.num); 
                    list.num = (ushort)IPAddress.NetworkToHostOrder((short)list.num);
                    // With num 2 and descriptor size S, length must be at least 4 + 2 * S. The
                    // check uses long so the product cannot overflow.
                    if ((long)cursor + (long)list.num * Marshal.SizeOf(typeof(ComProxyNative.dcp_sys_timer_descr)) > length)
                        throw new ContextMarshalException();
                    list.timer_d = new ComProxyNative.dcp_sys_timer_descr[list.num];
                    for (int i = 0; i < list.num; i++)
                    {
                        // Each descriptor is read straight from the unmanaged buffer at Data +
                        // cursor.
                        ComProxyNative.dcp_sys_timer_descr timer_d = (ComProxyNative.dcp_sys_timer_descr)Marshal.PtrToStructure((IntPtr)(Data.ToInt64() + cursor), typeof(ComProxyNative.dcp_sys_timer_descr));

                        if (timer_d != null)
                        {
                            timer_d.timer_id = (uint)IPAddress.NetworkToHostOrder((int)timer_d.timer_id);
                            timer_d.timeout_ms = (uint)IPAddress.NetworkToHostOrder((int)timer_d.timeout_ms);
                            timer_d.countdown_ms = (uint)IPAddress.NetworkToHostOrder((int)timer_d.countdown_ms);
                            timer_d.task_id = (uint)IPAddress.NetworkToHostOrder((int)timer_d.task_id);
                            timer_d.sig = (uint)IPAddress.NetworkToHostOrder((int)timer_d.sig);
                            timer_d.descr_addr = (uint)IPAddress.NetworkToHostOrder((int)timer_d.descr_addr);
                            timer_d.handler_addr = (uint)IPAddress.NetworkToHostOrder((int)timer_d.handler_addr);

                            list.timer_d[i] = timer_d;

                            // Moving cursor by the marshalled record size makes the next iteration
                            // read the following descriptor.
                            cursor += Marshal.SizeOf(timer_d);

                        }
                    }
                }
                finally
                {
                    // Raised inside the lock, so handlers run while this instance is still locked.
                    OnMessageChanged();
                }
            }
        }
    }
}
