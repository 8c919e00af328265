/*
 * Builds the request payloads for the embedded file system's rename, delete and directory-entry
 * commands, and parses the directory-entry reply back into a descriptor. Each class takes its
 * request through the Message setter, which stores the native descriptor and works out the byte
 * count that MessageLength reports. GetData allocates a MessageData of that size and writes the
 * fields in order, moving a pointer forward by each written size. Numbers are sent in network byte
 * order, and name lengths are sent as byte counts that include one terminator character. Message
 * must be set before GetData, because both the buffer size and its contents come from it.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;

namespace BELNEZO.Communication.Messages
{	
	/// <summary>
	/// Message for renaming FILE/DIR
	/// </summary>
	public class EFSFileRenameMessage : EFSBaseMessage
	{
		#region private 

		/// <summary>
		/// Byte size of the rename payload. It stays zero until Message is set.
		/// </summary>
		private int dataToSendLength = 0;
		private ComProxyNative.dcp_efs_double_entry entry;

		#endregion

		#region ctor/dtor

		public EFSFileRenameMessage() : base()
		{}
		
		public EFSFileRenameMessage(IConnectionCtx connection) : base(connection)
		{}

		#endregion

		#region Overrides

		public override ComProxyNative.DCP_MESSAGES MessageCode
		{
			get { return ComProxyNative.DCP_MESSAGES.EFS_FILEMOVE; }
		}
		public override object Message
		{
			get { return entry; }
			set
			{
				entry = value as BELNEZO.Communication.ComProxyNative.dcp_efs_double_entry;
				// The total is the old entry's info header, plus the old name's size passed
				// through AlignBy4, plus the same two parts for the new entry. The names are sized
				// in their ToSZString form, which is the form GetData writes, so the buffer
				// matches the writes.
				dataToSendLength = Marshal.SizeOf(entry.old_entry.info) + 
					MarshalHelper.AlignBy4(MarshalHelper.SizeOf(MarshalHelper.ToSZString(entry.old_entry.name), CharSet)) +
					Marshal.SizeOf(entry.new_entry.info) +
					MarshalHelper.AlignBy4(MarshalHelper.SizeOf(MarshalHelper.ToSZString(entry.new_entry.name), CharSet));
			}
		}
		public override int MessageLength
		{
			get { return dataToSendLength; }
		}

		public override MessageData GetData()
		{
			// The buffer size comes from the length computed when Message was set, so a message
			// that was never set gives an empty buffer.
			MessageData data = new MessageData(MessageLength);
			lock (this)
			{
				try
				{
					IntPtr dest = (IntPtr)data;

					// Write name_len for old entry
					ComProxyNative.dcp_efs_entry_descr local_old = new ComProxyNative.dcp_efs_entry_descr();
					// The length sent is the character count plus one terminator (only when the
					// count is nonzero), times the character size, in network order. For example,
					// 5 characters at 2 bytes each give (5+1)*2 = 12, and an empty name stays 0.
					local_old.info.name_len = (uint)IPAddress.HostToNetworkOrder((int)(entry.old_entry.info.name_len + System.Convert.ToUInt32(entry.old_entry.info.name_len!=0))*MarshalHelper.GetCharSize(CharSet));
					// The value returned by StructureToPtr is added to dest, which moves it past
					// the header to where the name starts.
					dest = new IntPtr(dest.ToInt64()+MarshalHelper.StructureToPtr(local_old.info, dest));

					// Write name for old entry
					dest = new IntPtr(dest.ToInt64()+MarshalHelper.AlignBy4(MarshalHelper.StringToPtr(CharSet, MarshalHelper.ToSZString(entry.old_entry.name), dest)));

					// The destination entry uses the same layout and follows directly after the
					// padded old name.
					ComProxyNative.dcp_efs_entry_descr local_new = new ComProxyNative.dcp_efs_entry_descr();
					local_new.info.name_len = (uint)IPAddress.HostToNetworkOrder((int)(entry.new_entry.info.name_len + System.Convert.ToUInt32(entry.new_entry.info.name_len!=0))*MarshalHelper.GetCharSize(CharSet));
					dest = new IntPtr(dest.ToInt64()+MarshalHelper.StructureToPtr(local_new.info, dest));

					// Write name for new entry
					dest = new IntPtr(dest.ToInt64()+MarshalHelper.AlignBy4(MarshalHelper.StringToPtr(CharSet, MarshalHelper.ToSZString(entry.new_entry.name), dest)));
				}
				catch
				{
					// On any failure the buffer is cleaned up but still returned, so the caller
					// gets a MessageData object either way.
					data.CleanUp();
				}
			}
			return data;
		}

		/// <summary>
		/// Rename sends back no payload to parse, yet listeners are still notified.
		/// </summary>
		public override void SetData(IntPtr Data, int length)
		{
			// Here we do nothing, we don't receive anything on this one!
			OnMessageChanged();
		}

		#endregion
	
	}

	/// <summary>
	/// Message for removing FILE/DIR
	/// </summary>
	public class EFSFileDeleteMessage : EFSBaseMessage
	{
		int dataToSendLength = 0;

		ComProxyNative.dcp_efs_entry_descr output_entry;
		
		public EFSFileDeleteMessage() : base()
		{}
		
		public EFSFileDeleteMessage(IConnectionCtx connection) : base(connection)
		{}

		public override ComProxyNative.DCP_MESSAGES MessageCode
		{
			get	{ return ComProxyNative.DCP_MESSAGES.EFS_FILEDELETE;}
		}

		public override object Message
		{
			get { return output_entry;}
			set
			{
				output_entry = value as BELNEZO.Communication.ComProxyNative.dcp_efs_entry_descr;
				// The size is the info header plus the name size passed through AlignBy4, matching
				// the two writes in GetData.
				dataToSendLength = Marshal.SizeOf(output_entry.info) + MarshalHelper.AlignBy4(MarshalHelper.SizeOf(MarshalHelper.ToSZString(output_entry.name), CharSet));
			}
		}
		public override int MessageLength
		{
			get { return dataToSendLength;}
		}

        public override MessageData GetData()
		{
			MessageData  data = new MessageData(MessageLength);
			lock (this)
			{
				try
				{
					IntPtr dest = (IntPtr)data;

					// Write name_len
					ComProxyNative.dcp_efs_entry_descr local = new ComProxyNative.dcp_efs_entry_descr();
					// This uses the same encoding as rename: (characters + 1 if nonzero) times the
					// character size, in network order.
					local.info.name_len = (uint)IPAddress.HostToNetworkOrder((int)(output_entry.info.name_len + System.Convert.ToUInt32(output_entry.info.name_len!=0))*MarshalHelper.GetCharSize(CharSet));
					dest = new IntPtr(dest.ToInt64()+MarshalHelper.StructureToPtr(local.info, dest));

					// Write file/dir name
					dest = new IntPtr(dest.ToInt64()+MarshalHelper.AlignBy4(MarshalHelper.StringToPtr(CharSet, MarshalHelper.ToSZString(output_entry.name), dest)));
				}
				catch
				{
					data.CleanUp();
				}
			}
			return data;
		}

		/// <summary>
		/// Delete's reply has no content, so only the change notification is raised.
		/// </summary>
		public override void SetData(IntPtr Data, int length)
		{
			// Here we do nothing, we don't receive anything on this one!
			OnMessageChanged();
		}


	}

	/// <summary>
	/// This is the message designed to obtain Flash Directory entry descriptor
	/// </summary>
	public class EFSDirEntryGetMessage : EFSBaseMessage
	{
		#region private data
		private int dataToSendLength = 0;// Length of data to be sent
		private ComProxyNative.dcp_efs_file_get info;
		#endregion // private data

		#region ctor/dtor

		public EFSDirEntryGetMessage() : base()
		{}

		public EFSDirEntryGetMessage(IConnectionCtx connection) : base(connection)
		{}

		#endregion // ctor/dtor

		#region overrides

		public override ComProxyNative.DCP_MESSAGES MessageCode
		{
			get	{ return ComProxyNative.DCP_MESSAGES.DCP_EFS_DIRENTRY;}
		}		
		public override object Message
		{
			get{ return info;}
			set
			{
				info = (ComProxyNative.dcp_efs_file_get) value;
				// The request is the handle header, then the name-length header, then the name
				// size passed through AlignBy4.
				dataToSendLength = Marshal.SizeOf(info.info) + Marshal.SizeOf(info.f_name.info) +  MarshalHelper.AlignBy4(MarshalHelper.SizeOf(MarshalHelper.ToSZString(info.f_name.name), CharSet));
			}
		}
		public override int MessageLength
		{
			get {return dataToSendLength;}
		}
		public override MessageData GetData()
		{
			MessageData  data = new MessageData(dataToSendLength);
			lock (this)
			{
				try
				{
					IntPtr dest = (IntPtr)data;

					ComProxyNative.dcp_efs_file_get local_info = new ComProxyNative.dcp_efs_file_get();

					// Write handle
					local_info.info.handle = (uint)IPAddress.HostToNetworkOrder((int)info.info.handle);
					// The handle goes first and the name entry follows; SetData reads the reply
					// back in this same order.
					dest = new IntPtr(dest.ToInt64()+MarshalHelper.StructureToPtr(local_info.info, dest));

					// Write entry.name_len
					local_info.f_name.info.name_len = (uint)IPAddress.HostToNetworkOrder((int)(info.f_name.info.name_len + 
						System.Convert.ToUInt32(info.f_name.info.name_len!=0))*MarshalHelper.GetCharSize(CharSet));
					dest = new IntPtr(dest.ToInt64()+MarshalHelper.StructureToPtr(local_info.f_name.info, dest));

					// Write entry.name
					dest = new IntPtr(dest.ToInt64()+MarshalHelper.AlignBy4(MarshalHelper.StringToPtr(CharSet, MarshalHelper.ToSZString(info.f_name.name), dest)));
				}
				catch
				{
					data.CleanUp();
				}
			}
			return data;
		}
		public override void SetData(IntPtr Data, int length)
		{
			// A new descriptor replaces the request, so a reply that fails to parse leaves fresh
			// fields rather than the values that were sent.
			info = new ComProxyNative.dcp_efs_file_get();
			try
			{
				IntPtr src = Data;
				// The handle and the name's length must be there, and the name must end within the data.
				int header = Marshal.SizeOf(info.info) + Marshal.SizeOf(info.f_name.info);
				// The reply is rejected when it is shorter than the two headers, or when no
				// terminator is found in the bytes after them. The ArgumentException still goes to
				// the caller after the finally block runs.
				if (length < header || !EFSFileInfoMessage.HasTerminator(new IntPtr(Data.ToInt64() + header), length - header, MarshalHelper.GetCharSize(CharSet)))
					throw new ArgumentException("length");

				//Read file handle
				src = new IntPtr(src.ToInt64()+MarshalHelper.PtrToStructure(src, info.info));
				info.info.handle = (uint) IPAddress.NetworkToHostOrder((Int32)info.info.handle);

				// Read entry.name_len
				src = new IntPtr(src.ToInt64()+MarshalHelper.PtrToStructure(src,info.f_name.info));
				// This reverses the encoding: the byte count in host order, divided by the
				// character size, minus the terminator. For example, 12 bytes at 2 bytes per
				// character give 6 - 1 = 5, and 0 bytes give -1, which is clamped to 0.
				info.f_name.info.name_len = (uint)Math.Max(IPAddress.NetworkToHostOrder((Int32)info.f_name.info.name_len)/MarshalHelper.GetCharSize(CharSet) - 1, 0);

				// Read entry name
				src = new IntPtr(src.ToInt64()+MarshalHelper.AlignBy4(MarshalHelper.PtrToString(src, CharSet, ref info.f_name.name)));
							
			}
			finally
			{
				// Listeners are notified whether the parse succeeded or threw.
				OnMessageChanged();
			}
		}

		#endregion // overrides
	}
}
