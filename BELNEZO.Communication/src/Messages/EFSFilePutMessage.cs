/*
 * Encodes the EFS_FILEPUT request from a dcp_efs_file_info. The Message setter stores the value
 * and computes the wire size as the marshaled header plus the AlignBy4-adjusted name size for
 * CharSet. GetData writes a converted copy of the header, followed by the name, into a buffer of
 * that size. SetData has no payload handling and only raises OnMessageChanged.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;

namespace BELNEZO.Communication.Messages
{
	public class EFSFilePutMessage : EFSBaseMessage
	{
		private int dataToSendLength = 0;
		private ComProxyNative.dcp_efs_file_info info= null;

		public EFSFilePutMessage()
			: base() 
		{
		}

		public EFSFilePutMessage(BELNEZO.Communication.IConnectionCtx connection)
			: base(connection) 
		{
		}

		public override ComProxyNative.DCP_MESSAGES MessageCode
		{
			get
			{
				return ComProxyNative.DCP_MESSAGES.EFS_FILEPUT;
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
				this.info = (ComProxyNative.dcp_efs_file_info)value;
				this.dataToSendLength = Marshal.SizeOf(this.info.info) + MarshalHelper.AlignBy4(MarshalHelper.SizeOf(MarshalHelper.ToSZString(this.info.name), this.CharSet)); // sizeof(info) + sizeof(name)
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
					// Converting into a fresh copy leaves the stored info in host order.
					ComProxyNative.dcp_efs_file_info buffer = new ComProxyNative.dcp_efs_file_info();

					// The 32-bit fields go out in network order, while attributes, bufferable,
					// cleanup and num_links are copied without conversion.
					buffer.info.handle = (uint)IPAddress.HostToNetworkOrder((int)this.info.info.handle);
					buffer.info.size = (uint)IPAddress.HostToNetworkOrder((int)this.info.info.size);
					buffer.info.attributes = this.info.info.attributes;
					buffer.info.bufferable = this.info.info.bufferable;
					buffer.info.cleanup = this.info.info.cleanup;
					buffer.info.num_links = this.info.info.num_links;
					buffer.info.mode = (uint)IPAddress.HostToNetworkOrder((int)this.info.info.mode);
					buffer.info.create_time = (uint)IPAddress.HostToNetworkOrder((int)this.info.info.create_time);
					buffer.info.modify_time = (uint)IPAddress.HostToNetworkOrder((int)this.info.info.modify_time);
					buffer.info.access_time = (uint)IPAddress.HostToNetworkOrder((int)this.info.info.access_time);
					// The name length on the wire is in bytes and counts one terminator char
					// unless the name is empty. For example, 8 chars at a char size of 1 gives 9.
					buffer.info.name_len = (uint)IPAddress.HostToNetworkOrder((int)((Convert.ToInt32(this.info.info.name_len != 0)) + this.info.info.name_len) * MarshalHelper.GetCharSize(this.CharSet));

					inoutptr += MarshalHelper.StructureToPtr(buffer.info, inoutptr);
					inoutptr += MarshalHelper.AlignBy4(MarshalHelper.StringToPtr(this.CharSet, MarshalHelper.ToSZString(this.info.name), inoutptr));
				}
				catch
				{
					// On a failure the buffer is cleaned up, but dataout is still returned to the
					// caller.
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
