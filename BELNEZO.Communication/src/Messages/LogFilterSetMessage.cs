/*
 * Builds the LOG_FILTER request: a dcp_log_filter header (cmd, type, num, reserved) followed by
 * num entries whose layout depends on type. Assigning Message stores the filter and takes the
 * buffer size from its GetUnmanagedSize. GetData writes the header unchanged and each entry with
 * its multi-byte fields in network order. SetData reads nothing and only raises OnMessageChanged.
 */
using System;
using System.Net;
namespace BELNEZO.Communication.Messages
{
    public class LogFilterSetMessage : AbstractMessage
	{
        /// <summary>
        /// Set by the Message setter; GetData allocates exactly this many bytes, so it must cover
        /// the header and every entry written.
        /// </summary>
        int dataToSendLength = 0;
        ComProxyNative.dcp_log_filter info;

		public LogFilterSetMessage():base()
		{		
		}

        public LogFilterSetMessage(IConnectionCtx connection) : base(connection) { }


        public override object Message
        {
            get { return this.info; }
            set
            {
                info = (ComProxyNative.dcp_log_filter)value;

                dataToSendLength = info.GetUnmanagedSize();
            }
        }

		public override ComProxyNative.DCP_MESSAGES MessageCode
		{
            get { return ComProxyNative.DCP_MESSAGES.LOG_FILTER; }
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
            System.IntPtr ptr;
            ComProxyNative.dcp_log_filter msg;
            lock (this)
            {
                try
                {
                    ptr = data;
                    msg = new ComProxyNative.dcp_log_filter();

                    // Header fields are copied without byte swapping, unlike the entry fields
                    // below.
                    msg.info.cmd = info.info.cmd;
                    msg.info.type = info.info.type;
                    msg.info.num = info.info.num;
                    msg.info.reserved = info.info.reserved;

                    ptr = (System.IntPtr)(ptr.ToInt64() + MarshalHelper.StructureToPtr(msg.info, ptr));

                    // info.info.num decides how many entries are taken from info.data. The type
                    // check runs on every iteration, but its result cannot change between them.
                    for (int i = 0; i < info.info.num; i++)
                    {
                        // A LOG entry holds only a 16-bit code. An entry that is not a
                        // dcp_log_filter_data yields null from the "as" cast and is skipped
                        // without advancing ptr, so later entries are written earlier in the
                        // buffer.
                        if ((byte)info.info.type == (byte)ComProxyNative.DCP_LOGFILTER_TYPE.LOG)
                        {
                            ComProxyNative.dcp_log_filter_data log_data = info.data[i] as ComProxyNative.dcp_log_filter_data;

                            if (log_data != null)
                            {
                                ComProxyNative.dcp_log_filter_data msg_data = new ComProxyNative.dcp_log_filter_data();
                                msg_data.code = (ushort)IPAddress.HostToNetworkOrder((short)log_data.code);

                                ptr = (System.IntPtr)(ptr.ToInt64() + MarshalHelper.StructureToPtr(msg_data, ptr));

                            }

                        }
                        else if (info.info.type == ComProxyNative.DCP_LOGFILTER_TYPE.MESSAGE)
                        {
                            // A MESSAGE entry holds sysid and reserved as 16-bit values and
                            // sysmask as 32-bit, each swapped to network order. Mismatched entries
                            // are skipped as for LOG, and types other than LOG and MESSAGE write
                            // no entries.
                            ComProxyNative.dcp_msg_filter_data log_data = info.data[i] as ComProxyNative.dcp_msg_filter_data;
                            
                            if (log_data != null)
                            {
                                ComProxyNative.dcp_msg_filter_data msg_data = new ComProxyNative.dcp_msg_filter_data();

                                msg_data.sysid = (ushort)IPAddress.HostToNetworkOrder((short)log_data.sysid);
                                msg_data.reserved = (ushort)IPAddress.HostToNetworkOrder((short)log_data.reserved);
                                msg_data.sysmask = (uint)IPAddress.HostToNetworkOrder((int)log_data.sysmask);

                                ptr = (System.IntPtr)(ptr.ToInt64() + MarshalHelper.StructureToPtr(msg_data, ptr));

                            }
                        }
                    }
                }
                catch
                {
                    // On failure the partly written buffer is cleaned up and still returned.
                    data.CleanUp();
                }
            }
            return data;

            
		}
        /// <summary>
        /// Nothing is parsed from incoming data, so the stored filter is left as it was.
        /// </summary>
        public override void SetData(System.IntPtr Data, int length)
        {
            OnMessageChanged();
        }
    }
}
