/*
 * Encodes and decodes the SYS_KEY event around a dcp_sys_event whose only byte-order-sensitive
 * field is the 16-bit delay. Assigning Message stores the event and its marshaled size. GetData
 * marshals it with delay in network order, and SetData reads an incoming event and converts delay
 * back to host order.
 */
using System;


namespace BELNEZO.Communication.Messages
{
	public class SysKeyEventMessage : AbstractMessage
	{
		private int dataToSendLength=0;
		private ComProxyNative.dcp_sys_event info=null;

		public SysKeyEventMessage()
			: base() 
		{
		}

		public SysKeyEventMessage(BELNEZO.Communication.IConnectionCtx connection)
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
				this.info = (ComProxyNative.dcp_sys_event)value;
				this.dataToSendLength = System.Runtime.InteropServices.Marshal.SizeOf(this.info);
			}
		}

		public override ComProxyNative.DCP_MESSAGES MessageCode
		{
			get
			{
				return ComProxyNative.DCP_MESSAGES.SYS_KEY;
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
			// MessageLength is 0 until Message is assigned.
			MessageData dataout = new MessageData(this.MessageLength);
			lock (this)
			{
				try
				{
					this.info.delay = (ushort)System.Net.IPAddress.HostToNetworkOrder((short)this.info.delay);
					System.Runtime.InteropServices.Marshal.StructureToPtr(this.info, dataout, true);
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
			try
			{
				// An existing info object is reused and overwritten in place by the read below.
				if (this.info == null)
				{
					this.info = new ComProxyNative.dcp_sys_event();
				}

				// There is no check against length, so Data must hold a full dcp_sys_event.
				System.Runtime.InteropServices.Marshal.PtrToStructure(Data, this.info);
				this.info.delay = (ushort)System.Net.IPAddress.NetworkToHostOrder((short)this.info.delay);
			}
			finally
			{
                this.OnMessageChanged();
			}
		}
	}
}
