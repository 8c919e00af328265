/*
 * Sends a REX_TASKINFO request and parses its reply. The request is a dcp_rex_task_cmd set through
 * Message and written by GetData with task_id in network order. SetData tells the reply forms
 * apart by length alone: exactly one dcp_rex_task_info is a single task, anything longer is a list
 * of msg_no and num followed by num task records, and anything shorter throws. The Message getter
 * returns the list when the last reply was a list and the single record otherwise.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;

namespace BELNEZO.Communication.Messages
{
    public class RexTaskInfoMessage : AbstractMessage
    {
        /// <summary>
        /// The outgoing request; reading Message never returns it, because the getter yields the
        /// parsed reply instead.
        /// </summary>
        ComProxyNative.dcp_rex_task_cmd messageToSend;
        int dataToSendLength = 0;
        ComProxyNative.dcp_rex_task_info info;
        /// <summary>
        /// Non-null only after a list reply, which is how the Message getter chooses what to
        /// return.
        /// </summary>
        ComProxyNative.dcp_rex_task_info_list info_list;

        public RexTaskInfoMessage()
            : base()
        {
        }

        public RexTaskInfoMessage(IConnectionCtx connection): base(connection) { }


        public override object Message
        {
            get
            {
                if (info_list != null)
                    return info_list;
                else
                    return info;
            }

            set
            {
                messageToSend = value as ComProxyNative.dcp_rex_task_cmd;
                dataToSendLength = Marshal.SizeOf(messageToSend);
            }
        }

        public override ComProxyNative.DCP_MESSAGES MessageCode
        {
            get { return ComProxyNative.DCP_MESSAGES.REX_TASKINFO; }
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
            MessageData data = new MessageData(MessageLength);
            ComProxyNative.dcp_rex_task_cmd msg;

            lock (this)
            {
                try
                {
                    msg = new ComProxyNative.dcp_rex_task_cmd();

                    msg.task_id = (uint)IPAddress.HostToNetworkOrder((int)messageToSend.task_id);
                    Marshal.StructureToPtr(msg, data, true);
                }
                catch
                {
                    data.CleanUp();
                }
            }

            return data;
        }

        public override void SetData(System.IntPtr Data, int length)
        {
            try
            {
                info = new ComProxyNative.dcp_rex_task_info();

                // A length equal to the marshalled record size selects a single task, and any
                // larger length is parsed as a list.
                if (length == Marshal.SizeOf(info))
                {
                    // Clearing the list makes the Message getter return info for this reply.
                    info_list = null;

                    Marshal.PtrToStructure(Data, info);

                    info.task_id = (uint)IPAddress.NetworkToHostOrder((int)info.task_id);
                    // priority is 16-bit and the other fields are 32-bit, hence the short and int
                    // casts.
                    info.priority = (ushort)IPAddress.NetworkToHostOrder((short)info.priority);
                    info.mode = (uint)IPAddress.NetworkToHostOrder((int)info.mode);
                    info.addr = (uint)IPAddress.NetworkToHostOrder((int)info.addr);
                    info.task_time_slices = (uint)IPAddress.NetworkToHostOrder((int)info.task_time_slices);
                    info.total_time_slices = (uint)IPAddress.NetworkToHostOrder((int)info.total_time_slices);
                    info.current_sp = (uint)IPAddress.NetworkToHostOrder((int)info.current_sp);
                    info.set_sig = (uint)IPAddress.NetworkToHostOrder((int)info.set_sig);
                    info.awaited_sig = (uint)IPAddress.NetworkToHostOrder((int)info.awaited_sig);

                }
                else if (length > Marshal.SizeOf(info))
                {
                    // A list object left from an earlier reply is reused and its fields
                    // overwritten. In this branch info stays a new, unfilled record.
                    if (info_list == null)
                   	 info_list = new ComProxyNative.dcp_rex_task_info_list();

                    int cursor = 0;

                    // Each 16-bit count is read raw and then swapped. cursor advances by 2 bytes
                    // for each, so the records start at offset 4.
                    info_list.msg_no =(ushort)Marshal.ReadInt16(Data,cursor);info_list.msg_no = (ushort)IPAddress.NetworkToHostOrder((short)info_list.msg_no);
                    cursor += Marshal.SizeOf(info_list.msg_no);

                    info_list.num = (ushort)Marshal.ReadInt16(Data, cursor); info_list.num = (ushort)IPAddress.NetworkToHostOrder((short)info_list.num);
                    cursor += Marshal.SizeOf(info_list.num);

                    // Rejects a count needing more bytes than were received: with cursor 4, num 3
                    // and record size S, 4 + 3 * S must not exceed length. Long arithmetic keeps
                    // the product from overflowing int.
                    if ((long)cursor + (long)info_list.num * Marshal.SizeOf(info) > length)
                        throw new ContextMarshalException();

                    info_list.task_i = new ComProxyNative.dcp_rex_task_info[info_list.num];

                    for (int i = 0; i < info_list.num; i++)
                    {
                        // Each record is read at Data + cursor; records are packed back to back.
                        ComProxyNative.dcp_rex_task_info task_info = (ComProxyNative.dcp_rex_task_info)Marshal.PtrToStructure((IntPtr)(Data.ToInt64() + cursor), typeof(ComProxyNative.dcp_rex_task_info));

                        task_info.task_id = (uint)IPAddress.NetworkToHostOrder((int)task_info.task_id);
                        task_info.priority = (ushort)IPAddress.NetworkToHostOrder((short)task_info.priority);
                        task_info.mode = (uint)IPAddress.NetworkToHostOrder((int)task_info.mode);
                        task_info.addr = (uint)IPAddress.NetworkToHostOrder((int)task_info.addr);
                        task_info.task_time_slices = (uint)IPAddress.NetworkToHostOrder((int)task_info.task_time_slices);
                        task_info.total_time_slices = (uint)IPAddress.NetworkToHostOrder((int)task_info.total_time_slices);
                        task_info.current_sp = (uint)IPAddress.NetworkToHostOrder((int)task_info.current_sp);
                        task_info.set_sig = (uint)IPAddress.NetworkToHostOrder((int)task_info.set_sig);
                        task_info.awaited_sig = (uint)IPAddress.NetworkToHostOrder((int)task_info.awaited_sig);

                        info_list.task_i[i] = task_info;
                        // Advancing by the marshalled size keeps cursor in step with the bound
                        // checked above.
                        cursor += Marshal.SizeOf(task_info);
                    }
                }
                else
                {
                    // Replies shorter than one record are rejected, and OnMessageChanged still
                    // runs from the finally block.
                    throw new ContextMarshalException();
                }
            }
            finally
            {
                OnMessageChanged();
            }
            
        }
    }

}
