/*
 * Encodes the MEM_PUTBLOCK request from a dcp_mem_info_msg. GetData writes handle, addr and len as
 * big-endian 32-bit words, followed by len raw bytes from data, and SetData only raises
 * OnMessageChanged. The payload is written field by field with Marshal.WriteInt32 and WriteByte
 * rather than by marshaling the structure.
 */
using System;


namespace BELNEZO.Communication.Messages
{
	public class MemBlockSetMessage : AbstractMessage
	{
		private int dataToSendLength = 0;
		private ComProxyNative.dcp_mem_info_msg info = null;

		public MemBlockSetMessage()
			: base() 
		{
		}

		public MemBlockSetMessage(BELNEZO.Communication.IConnectionCtx connection)
			: base(connection) 
		{
		}

		public override object Message
		{
			get
			{
				return this.info;
			}

			set
			{
				this.info = (ComProxyNative.dcp_mem_info_msg)value;
				this.dataToSendLength = System.Runtime.InteropServices.Marshal.SizeOf(this.info);
			}
		}

		public override ComProxyNative.DCP_MESSAGES MessageCode
		{
			get
			{
				return ComProxyNative.DCP_MESSAGES.MEM_PUTBLOCK;
			}
		}

		public override int MessageLength
		{
			get
			{
				return this.dataToSendLength;
			}
		}

		/// <summary>
		/// Transforma la información del DCP_Message asociado a un MessageData.
		/// Solicita la memoria necesaria a BELNEZO_Communication.
		/// </summary>
		public override MessageData GetData()
		{
			int offset = 0;

			uint handlelength = 0;
			byte datalength = 0;

			// Three 4-byte words plus one byte per data byte, so len 8 gives 3 * 4 + 8 * 1 = 20
			// bytes. This sizing uses info.len rather than MessageLength, so info must be set
			// first.
			long dataBufferLength = 3 *
				   System.Runtime.InteropServices.Marshal.SizeOf(handlelength) +
				   info.len * System.Runtime.InteropServices.Marshal.SizeOf(datalength);


			MessageData dataout = new MessageData((int)dataBufferLength);

			lock (this)
			{
				ComProxyNative.dcp_mem_info_msg _info;
				try
				{
					_info = new ComProxyNative.dcp_mem_info_msg();

					_info.handle = (uint)System.Net.IPAddress.HostToNetworkOrder((int)this.info.handle);
					_info.addr = (uint)System.Net.IPAddress.HostToNetworkOrder((int)this.info.addr);
					_info.len = (uint)System.Net.IPAddress.HostToNetworkOrder((int)this.info.len);

					System.Runtime.InteropServices.Marshal.WriteInt32(dataout, offset, (int)_info.handle);
					offset += System.Runtime.InteropServices.Marshal.SizeOf(_info.handle);

					System.Runtime.InteropServices.Marshal.WriteInt32(dataout, offset, (int)_info.addr);
					offset += System.Runtime.InteropServices.Marshal.SizeOf(_info.addr);

					System.Runtime.InteropServices.Marshal.WriteInt32(dataout, offset, (int)_info.len);
					offset += System.Runtime.InteropServices.Marshal.SizeOf(_info.len);

					// Loops over the host-order len. data must hold at least len bytes, otherwise
					// the index throws and the buffer is cleaned up.
					for (int i = 0; i < info.len; i++)
					{
						System.Runtime.InteropServices.Marshal.WriteByte(dataout, offset, this.info.data[i]);
						offset += System.Runtime.InteropServices.Marshal.SizeOf(info.data[i]);
					}

					// After a successful write, MessageLength reports the bytes actually written
					// rather than the marshaled size set by the Message setter.
					this.dataToSendLength = offset;
				}
				catch
				{
					dataout.CleanUp();
				}
			}

			return dataout;

		}

		public override void SetData(System.IntPtr Data, int length)
		{

			this.OnMessageChanged();
		}
	}

}
