/*
 * Sends an LCD region setup. The dcp_lcd_setregion assigned through Message is written out by hand
 * into a buffer sized by info.GetSize(). The layout is a 32-bit ID, a 32-bit region count, then
 * that many region records, all in network byte order. Replies are not decoded, so SetData only
 * raises the change notification.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;
using BELNEZO.Communication;

namespace BELNEZO.Communication.Messages
{
	public class ScrRegSetMessage : AbstractMessage
	{
		private int dataToSendLength = 0; // Length of data to be sent
		private ComProxyNative.dcp_lcd_setregion info = null;

		public ScrRegSetMessage() : base()
		{}
		public ScrRegSetMessage(IConnectionCtx connection) : base(connection)
		{}

		public override object Message
		{
			get { return info;}
			set
			{
				info = (ComProxyNative.dcp_lcd_setregion) value;
				// Assigning null sets the length to 0. GetData then allocates nothing, throws on
				// the null info inside its try and returns an empty MessageData.
				dataToSendLength = (info != null) ? info.GetSize() : 0;
			}
		}
		
		public override ComProxyNative.DCP_MESSAGES MessageCode
		{
			get{ return ComProxyNative.DCP_MESSAGES.LCD_SETREGION;}
		}

		public override int MessageLength
		{
			get{ return dataToSendLength;}
		}

		public override MessageData GetData()
		{
			MessageData  data = new MessageData(MessageLength);
			try
			{			
				IntPtr dest = (IntPtr) data;
			    ComProxyNative.dcp_lcd_setregion local_info = new ComProxyNative.dcp_lcd_setregion();
                // The header fields are written one at a time, and each write advances dest by 4
                // bytes, the marshalled size of a uint.
                local_info.info.ID = (uint)IPAddress.HostToNetworkOrder((int)info.info.ID);
                Marshal.WriteInt32(dest, (int)local_info.info.ID);
                dest = (IntPtr)((long)dest + Marshal.SizeOf(local_info.info.ID));
				local_info.info.num = (uint)IPAddress.HostToNetworkOrder((int)info.info.num);
				Marshal.WriteInt32(dest, (int)local_info.info.num);

				dest = (IntPtr)((long)dest + Marshal.SizeOf(local_info.info.num));

				// The loop count comes from info.info.num, not from the region array. If the array
				// is shorter, the index exception is caught below and the buffer freed.
				for (int i = 0; i < info.info.num; i++)
				{
					ComProxyNative.dcp_lcd_region local_region = new ComProxyNative.dcp_lcd_region();
					// On a little-endian host an x of 320 (0x0140) is stored as 0x4001, so the
					// wire bytes read 01 40. t is swapped as 32 bits.
					local_region.x = (ushort)IPAddress.HostToNetworkOrder((short)info.region[i].x);
					local_region.y = (ushort)IPAddress.HostToNetworkOrder((short)info.region[i].y);
					local_region.w = (ushort)IPAddress.HostToNetworkOrder((short)info.region[i].w);
					local_region.h = (ushort)IPAddress.HostToNetworkOrder((short)info.region[i].h);
					local_region.t = (uint)IPAddress.HostToNetworkOrder((int)info.region[i].t);
					Marshal.StructureToPtr(local_region, dest, true);
					dest = (IntPtr)((long)dest + Marshal.SizeOf(local_region));
				}
			}
			catch
			{
				// On any failure the buffer is freed and the returned MessageData has a zero
				// pointer and length.
				data.CleanUp();
			}
			return data;
		}
		public override void SetData(IntPtr Data, int length)
		{
			// The reply payload is ignored; only listeners are notified.
			OnMessageChanged();
		}

	}
}
