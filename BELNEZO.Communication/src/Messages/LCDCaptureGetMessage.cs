/*
 * Requests an LCD capture and holds the reply. The dcp_lcd_getcapture assigned through Message is
 * sent with ID and mode in network byte order. SetData decodes the returned dcp_lcd_capture,
 * swapping ID, mode, crc, addr and size to host order. Both paths lock the instance, so a send and
 * a decode on the same object run one at a time.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;
using BELNEZO.Communication;

namespace BELNEZO.Communication.Messages
{
	public class LCDCaptureGetMessage : AbstractMessage
	{
		private int dataToSendLength = 0;// Length of data to be sent
		private ComProxyNative.dcp_lcd_getcapture  req;
		private ComProxyNative.dcp_lcd_capture     res;

		public LCDCaptureGetMessage() : base()
		{}
		public LCDCaptureGetMessage(IConnectionCtx connection) : base(connection)
		{}

		public override object Message
		{
			get { return res;}
			set
			{
				req = (ComProxyNative.dcp_lcd_getcapture) value;
				dataToSendLength = Marshal.SizeOf(req);
			}
		}
		
		public override ComProxyNative.DCP_MESSAGES MessageCode
		{
			get{ return ComProxyNative.DCP_MESSAGES.LCD_CAPTURE;}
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
					// A separate copy is filled so req keeps its host-order values for later
					// sends.
					ComProxyNative.dcp_lcd_getcapture send = new ComProxyNative.dcp_lcd_getcapture();
					send.ID   = (uint)IPAddress.HostToNetworkOrder((Int32)req.ID);
				    send.mode = (uint)IPAddress.HostToNetworkOrder((Int32)req.mode);
					Marshal.StructureToPtr(send, (IntPtr)data, true);
				}
				catch
				{
					// On failure the buffer is freed and an empty MessageData with a zero pointer
					// is returned instead of an exception.
					data.CleanUp();
				}
			}
			return data;
		}
		public override void SetData(IntPtr Data, int length)
		{
			lock (this)
			{
				try
				{
					res = new ComProxyNative.dcp_lcd_capture();
					Marshal.PtrToStructure(Data, res);
					res.ID   = (uint)IPAddress.NetworkToHostOrder((Int32)res.ID);
					res.mode = (uint)IPAddress.NetworkToHostOrder((Int32)res.mode);
					res.crc  = (uint)IPAddress.NetworkToHostOrder((Int32)res.crc);
					res.addr = (uint)IPAddress.NetworkToHostOrder((Int32)res.addr);
					res.size = (uint)IPAddress.NetworkToHostOrder((Int32)res.size);
				}
				finally
				{
					// Runs inside the lock and even when decoding throws, so listeners are
					// notified while the instance is still locked.
					OnMessageChanged();
				}
			}
		}
	}
}
