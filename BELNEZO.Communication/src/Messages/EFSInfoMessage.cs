/*
 * Handles EFS_INFO, a request with an empty payload whose reply is a dcp_efs_info describing the
 * file system. GetData sends a zero-length MessageData. SetData reads the reply structure under a
 * lock and converts its counters from network order, and it raises OnMessageChanged even if the
 * read fails.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;

namespace BELNEZO.Communication.Messages
{
	/// <summary>
	/// Derives from AbstractMessage directly, so it has no EFS CharSet, and the reply is read as a
	/// fixed-size structure.
	/// </summary>
	public class EFSInfoMessage : AbstractMessage
	{
		private int dataToSendLength = 0;
		private ComProxyNative.dcp_efs_info info = null;

		public EFSInfoMessage()
			: base()
		{
		}

		public EFSInfoMessage(BELNEZO.Communication.IConnectionCtx connection)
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
				this.info = (ComProxyNative.dcp_efs_info)value;
				this.dataToSendLength = Marshal.SizeOf(this.info);
			}
		}

		public override ComProxyNative.DCP_MESSAGES MessageCode
		{
			get
			{
				return ComProxyNative.DCP_MESSAGES.EFS_INFO;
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
			
			// The request carries no body, and MessageLength is not used here.
			return new MessageData(0);
		}

		public override void SetData(System.IntPtr Data, int length)
		{
			
			try
			{
				lock (this)
				{
					this.info = new ComProxyNative.dcp_efs_info();
					// The structure is read straight from Data with no check against length, so
					// the caller must supply at least its marshaled size.
					Marshal.PtrToStructure(Data, this.info);
					this.info.type = (uint)IPAddress.NetworkToHostOrder((int)this.info.type);
					this.info.block_size = (uint)IPAddress.NetworkToHostOrder((int)this.info.block_size);
					this.info.blocks_total = (uint)IPAddress.NetworkToHostOrder((int)this.info.blocks_total);
					this.info.blocks_free = (uint)IPAddress.NetworkToHostOrder((int)this.info.blocks_free);
					this.info.blocks_avail = (uint)IPAddress.NetworkToHostOrder((int)this.info.blocks_avail);
					this.info.files_total = (uint)IPAddress.NetworkToHostOrder((int)this.info.files_total);
					this.info.files_free = (uint)IPAddress.NetworkToHostOrder((int)this.info.files_free);
					this.info.filesys_id = (uint)IPAddress.NetworkToHostOrder((int)this.info.filesys_id);
					this.info.name_len = (uint)IPAddress.NetworkToHostOrder((int)this.info.name_len);

				}
			}
			finally
			{
				this.OnMessageChanged();
			}
		}
	}
}
