/*
 * Builds the EFS_DIRCREATE request from a dcp_efs_entry_descr. The Message setter computes the
 * wire size as the marshaled header plus the name string sized for CharSet and passed through
 * AlignBy4. GetData writes the header and the name into a buffer of that size, and SetData only
 * raises OnMessageChanged.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;

namespace BELNEZO.Communication.Messages
{
	public class EFSDirCreateMessage : EFSBaseMessage
	{
		private int dataToSendLength = 0;
		private ComProxyNative.dcp_efs_entry_descr output_entry = null;

		public EFSDirCreateMessage()
			: base()
		{
		}

		public EFSDirCreateMessage(BELNEZO.Communication.IConnectionCtx connection)
			: base(connection)
		{
		}

		public override ComProxyNative.DCP_MESSAGES MessageCode
		{
			get
			{
				return ComProxyNative.DCP_MESSAGES.EFS_DIRCREATE;
			}
		}

		public override object Message
		{
			get
			{
				return this.output_entry;
			}

			set
			{
				// A value of another type becomes null here, and the next line then throws on
				// output_entry.
				this.output_entry = value as ComProxyNative.dcp_efs_entry_descr;
				this.dataToSendLength = Marshal.SizeOf(this.output_entry.info) + MarshalHelper.AlignBy4(MarshalHelper.SizeOf(MarshalHelper.ToSZString(this.output_entry.name), this.CharSet)); ;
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
			MessageData dataout = new MessageData(this.MessageLength);
			lock (this)
			{
				try
				{
					IntPtr inoutptr = dataout;
					ComProxyNative.dcp_efs_entry_descr buffer = new ComProxyNative.dcp_efs_entry_descr();
					// Only name_len is filled in the header. It becomes the name's byte count
					// including one terminator char, in network order, and a zero length stays
					// zero. For example, name_len 5 with a char size of 2 gives (1 + 5) * 2 = 12.
					buffer.info.name_len = (uint)IPAddress.HostToNetworkOrder((int)((Convert.ToInt32(this.output_entry.info.name_len != 0)) + this.output_entry.info.name_len) * MarshalHelper.GetCharSize(this.CharSet));

					inoutptr += MarshalHelper.StructureToPtr(buffer.info, inoutptr);
					inoutptr += MarshalHelper.AlignBy4(MarshalHelper.StringToPtr(this.CharSet, MarshalHelper.ToSZString(this.output_entry.name), inoutptr));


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
