/*
 * Decodes LOG_MESSAGE data into a dcp_log_msg. The outgoing side is a one-byte MessageData, and
 * the Message setter ignores its value. SetData reads a fixed header, converts it from network
 * order, and then branches on stream_id. DIAGEXT entries carry a second header with code, sysid,
 * sysmask, line and size before the text, while any other stream carries plain text of data_len
 * bytes. EnsureAvailable checks each structure read, and BoundedCount clamps each string length to
 * the bytes left.
 */
using System;
using System.Runtime.InteropServices;


namespace BELNEZO.Communication.Messages
{
	public class LogMsgGetMessage : AbstractMessage
	{
		int dataToSendLength = 0;
		ComProxyNative.dcp_log_msg dcp_msg;

		public LogMsgGetMessage()
            :base()
		{

		}

		public LogMsgGetMessage(IConnectionCtx connection)
            : base(connection)
		{
		}

		public override object Message
		{
			get { return this.dcp_msg; }
			set { /*do nothing */}
		}

        public override ComProxyNative.DCP_MESSAGES MessageCode
        {
            get
            {
                return ComProxyNative.DCP_MESSAGES.LOG_MESSAGE;
            }
        }

		public override int MessageLength
		{
			get
			{
				return this.dataToSendLength;
			}
		}

		public override MessageData GetData()
		{
			// The request is sent with a one-byte body, while MessageLength stays 0.
			return new MessageData(1);
		}

		public override void SetData(System.IntPtr Data, int length)
		{

			try
			{
				dcp_msg = new ComProxyNative.dcp_log_msg();

				int offset = 0;
				EnsureAvailable(length, offset, Marshal.SizeOf(dcp_msg.info));
				Marshal.PtrToStructure(Data, dcp_msg.info);
				dcp_msg.info.stream_id = (ComProxyNative.DCP_LOG_STREAM)System.Net.IPAddress.NetworkToHostOrder((short)dcp_msg.info.stream_id);
				dcp_msg.info.level = (ComProxyNative.DCP_LOG_SEVERITY_LEVEL)System.Net.IPAddress.NetworkToHostOrder((short)dcp_msg.info.level);
				dcp_msg.info.time = (uint)System.Net.IPAddress.NetworkToHostOrder((int)dcp_msg.info.time);
				dcp_msg.info.data_len = (uint)System.Net.IPAddress.NetworkToHostOrder((int)dcp_msg.info.data_len);
				offset += Marshal.SizeOf(dcp_msg.info);

				if (dcp_msg.info.stream_id != ComProxyNative.DCP_LOG_STREAM.DIAGEXT)
				{
					// Non-DIAGEXT entries have no detail header, so its fields are zeroed and size
					// mirrors data_len, truncated to 16 bits.
					dcp_msg.data.info.code = 0;
					dcp_msg.data.info.sysid =0;
					dcp_msg.data.info.sysmask = 0;
					dcp_msg.data.info.fname = String.Empty;
					dcp_msg.data.info.line = 0;
					dcp_msg.data.info.size = (ushort)dcp_msg.info.data_len;
					// Reads one byte fewer than data_len, and never more than remains. For
					// example, data_len 10 with 30 bytes left gives 9 chars, and data_len 0 gives
					// -1, which is clamped to 0.
					dcp_msg.data.data = Marshal.PtrToStringAnsi(Data + offset, BoundedCount((long)dcp_msg.info.data_len - 1, length - offset));
				}
				else
				{
					EnsureAvailable(length, offset, Marshal.SizeOf(dcp_msg.data.info));
					Marshal.PtrToStructure(Data + offset, dcp_msg.data.info);
					dcp_msg.data.info.code = (ushort)System.Net.IPAddress.NetworkToHostOrder((short)dcp_msg.data.info.code);
					dcp_msg.data.info.sysid = (ushort)System.Net.IPAddress.NetworkToHostOrder((short)dcp_msg.data.info.sysid);
					dcp_msg.data.info.sysmask = (uint)System.Net.IPAddress.NetworkToHostOrder((int)dcp_msg.data.info.sysmask);
					dcp_msg.data.info.line = (ushort)System.Net.IPAddress.NetworkToHostOrder((short)dcp_msg.data.info.line);
					dcp_msg.data.info.size = (ushort)System.Net.IPAddress.NetworkToHostOrder((short)dcp_msg.data.info.size);
					offset += Marshal.SizeOf(dcp_msg.data.info);
					// Same bound as the plain-text case, but using the detail header's size
					// instead of data_len.
					dcp_msg.data.data = Marshal.PtrToStringAnsi(Data + offset, BoundedCount((long)Convert.ToInt32(dcp_msg.data.info.size) - 1, length - offset));
				}
			}
			finally
			{
				this.OnMessageChanged();
			}
		}

		/// <summary>
		/// Throws when size bytes starting at offset would go past length. The sum is taken as long
		/// so it cannot wrap.
		/// </summary>
		private static void EnsureAvailable(int length, int offset, int size)
		{
			if (offset < 0 || size < 0 || (long)offset + size > length)
			{
				throw new ArgumentOutOfRangeException("length");
			}
		}

		/// <summary>
		/// Clamps declared into the range 0..available, treating a negative available as 0.
		/// </summary>
		private static int BoundedCount(long declared, int available)
		{
			return (int)Math.Max(0, Math.Min(declared, (long)Math.Max(available, 0)));
		}
	}
}
