/*
 * Sends a log setup request. The dcp_log_setup assigned through Message is serialized with its two
 * 16-bit fields, stream_id and level_mask, in network byte order. Replies carry nothing this class
 * keeps, so SetData only raises the change notification.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;

namespace BELNEZO.Communication.Messages
{
	public class LogSetupMessage : AbstractMessage
	{
		private int dataToSendLength = 0; // Length of data to be sent
		private ComProxyNative.dcp_log_setup info;

		public LogSetupMessage() : base()
		{}
		public LogSetupMessage(IConnectionCtx connection) : base(connection)
		{}

		public override object Message
		{
			get { return info;}
			set
			{
				info = (ComProxyNative.dcp_log_setup) value;
				dataToSendLength = Marshal.SizeOf(info);
			}
		}
		
		public override ComProxyNative.DCP_MESSAGES MessageCode
		{
			get{ return ComProxyNative.DCP_MESSAGES.LOG_SETUP;}
		}

		public override int MessageLength
		{
			get{ return dataToSendLength;}
		}

		public override MessageData GetData()
		{
			MessageData  data = new MessageData(MessageLength);
			lock (this){
				try
				{	
					ComProxyNative.dcp_log_setup send_info = new ComProxyNative.dcp_log_setup();
					// 16-bit swap: on a little-endian host a level_mask of 0x0003 becomes 0x0300,
					// so the wire bytes read 00 03.
					send_info.stream_id  = (ushort)IPAddress.HostToNetworkOrder((Int16)info.stream_id);
					send_info.level_mask = (ushort)IPAddress.HostToNetworkOrder((Int16)info.level_mask);
					
					Marshal.StructureToPtr(send_info, (IntPtr)data, true);

					// Recomputes the same size the Message setter stored, keeping MessageLength
					// equal to the struct size.
					dataToSendLength = Marshal.SizeOf(info);
				}
				catch
				{
					// On failure the buffer is freed and the returned MessageData has a zero
					// pointer and length.
					data.CleanUp();
				}
			}
			return data;
		}
		public override void SetData(IntPtr Data, int length)
		{
			OnMessageChanged();
		}
	}
}
