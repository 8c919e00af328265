/*
 * Wraps the CMD_IGNORED message around a dcp_ignored_cmd structure. Setting Message stores the
 * structure and records its marshaled size, GetData allocates a MessageData of that size and
 * marshals a structure into it, and SetData reads an incoming structure back and raises
 * OnMessageChanged. Message must be set before GetData, because the buffer size comes only from
 * the setter.
 */
using System;
using System.Runtime.InteropServices;

namespace BELNEZO.Communication.Messages
{
	public class CMDIgnoredMessage : AbstractMessage
	{
		private int dataToSendLength;
		private ComProxyNative.dcp_ignored_cmd info;

		public CMDIgnoredMessage()
            : base()
		{
		}

		public CMDIgnoredMessage(IConnectionCtx connection)
            : base(connection)
		{
		}

		public override ComProxyNative.DCP_MESSAGES MessageCode
		{
			get
			{
				return ComProxyNative.DCP_MESSAGES.CMD_IGNORED;
			}
		}

		public override object Message
		{
			get
			{
				return this.info;
			}

			set
			{
				this.info = (ComProxyNative.dcp_ignored_cmd)value;
				// Buffer size for GetData; it stays 0 until Message is assigned.
				this.dataToSendLength = Marshal.SizeOf(this.info);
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
			MessageData dataout = new MessageData(dataToSendLength);
			lock (this)
			{
				try
				{
					IntPtr inoutptr = dataout;
					ComProxyNative.dcp_ignored_cmd buffer = new ComProxyNative.dcp_ignored_cmd();

					inoutptr += MarshalHelper.StructureToPtr(buffer, inoutptr);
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
			this.info = new ComProxyNative.dcp_ignored_cmd();
			try
			{
				IntPtr inPtr = Data;

				// Walk through input structure
				inPtr += MarshalHelper.PtrToStructure(inPtr, this.info);
			}
			finally
			{
				// OnMessageChanged runs even when the read throws.
				this.OnMessageChanged();
			}
		}
	}
}
