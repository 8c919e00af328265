/*
 * Decodes an EFS_DIRLIST reply into a dcp_efs_dir_list and can also encode an outgoing
 * dcp_efs_entry_descr the same way as the directory-create request. The Message setter stores the
 * outgoing entry and its size, while the getter returns the list decoded by SetData. SetData walks
 * the buffer in order: the list header, the parent entry header and name, then num directory
 * records, each with a header and a name. Before every read it calls CheckRemaining to confirm the
 * bytes fit inside length.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;

namespace BELNEZO.Communication.Messages
{
	public class EFSDirListMessage : EFSBaseMessage
	{
		private int dataToSendLength = 0;
		private ComProxyNative.dcp_efs_dir_list input_dirlist = null;
		private ComProxyNative.dcp_efs_entry_descr output_entry = null;

		public EFSDirListMessage()
			: base()
		{
		}

		public EFSDirListMessage(BELNEZO.Communication.IConnectionCtx connection)
			: base(connection)
		{
		}

		public override ComProxyNative.DCP_MESSAGES MessageCode
		{
			get
			{
				return ComProxyNative.DCP_MESSAGES.EFS_DIRLIST;
			}
		}

		public override object Message
		{
			get
			{
				return this.input_dirlist;
			}

			set
			{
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
					// Same encoding as the directory-create name: a byte count including one
					// terminator char, in network order, with zero kept as zero.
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
			input_dirlist = new ComProxyNative.dcp_efs_dir_list();
			try
			{
				IntPtr inPtr = Data;

				// Walk through input structure
				CheckRemaining(Data, length, inPtr, Marshal.SizeOf(input_dirlist.info));
				inPtr += MarshalHelper.PtrToStructure(inPtr, input_dirlist.info);
				// msg_no and num arrive as big-endian 16-bit values.
				input_dirlist.info.msg_no = (ushort)IPAddress.NetworkToHostOrder((short)input_dirlist.info.msg_no);
				input_dirlist.info.num = (ushort)IPAddress.NetworkToHostOrder((short)input_dirlist.info.num);

				CheckRemaining(Data, length, inPtr, Marshal.SizeOf(input_dirlist.parent.info));
				inPtr += MarshalHelper.PtrToStructure(inPtr, input_dirlist.parent.info);
				// The wire carries the name length in bytes including the terminator, and this
				// converts it to chars without it, clamped at 0. With a char size of 2, 12 bytes
				// give 12 / 2 - 1 = 5.
				input_dirlist.parent.info.name_len = (uint)(Math.Max((IPAddress.NetworkToHostOrder((int)input_dirlist.parent.info.name_len) / MarshalHelper.GetCharSize(this.CharSet)) - 1, 0));
				// NameBytes turns the char count back into bytes so that the string read is
				// bounds-checked.
				CheckRemaining(Data, length, inPtr, NameBytes(input_dirlist.parent.info.name_len));
				inPtr += MarshalHelper.AlignBy4(MarshalHelper.PtrToString(inPtr, this.CharSet, ref input_dirlist.parent.name));
				// This zero-byte check confirms that the AlignBy4 step after the name did not
				// carry the position past length.
				CheckRemaining(Data, length, inPtr, 0);

				// num comes from the data, and each record is checked against length before it is
				// read, so a count larger than the data throws ArgumentOutOfRangeException partway
				// through.
				input_dirlist.dirs = new ComProxyNative.dcp_efs_dir_info[input_dirlist.info.num];
				for (int i = 0; i < input_dirlist.info.num; i++)
				{
					input_dirlist.dirs[i] = new ComProxyNative.dcp_efs_dir_info();
					CheckRemaining(Data, length, inPtr, Marshal.SizeOf(input_dirlist.dirs[i].info));
					inPtr += MarshalHelper.PtrToStructure(inPtr, input_dirlist.dirs[i].info);
					input_dirlist.dirs[i].info.num_dirs = (ushort)IPAddress.NetworkToHostOrder((short)input_dirlist.dirs[i].info.num_dirs);
					input_dirlist.dirs[i].info.num_files = (ushort)IPAddress.NetworkToHostOrder((short)input_dirlist.dirs[i].info.num_files);
					input_dirlist.dirs[i].info.name_len = (uint)(Math.Max((IPAddress.NetworkToHostOrder((int)input_dirlist.dirs[i].info.name_len) / MarshalHelper.GetCharSize(this.CharSet)) - 1,0));
					CheckRemaining(Data, length, inPtr, NameBytes(input_dirlist.dirs[i].info.name_len));
					inPtr += MarshalHelper.AlignBy4(MarshalHelper.PtrToString(inPtr, this.CharSet, ref input_dirlist.dirs[i].name));
					CheckRemaining(Data, length, inPtr, 0);
				}
			}
			finally
			{
				// On an exception input_dirlist stays partly filled, and OnMessageChanged still
				// runs before the exception propagates.
				this.OnMessageChanged();
			}
		}

		/// <summary>
		/// Byte size of a name of nameLen chars plus its terminator, with zero chars meaning no
		/// name bytes. For 5 chars and a char size of 2 this gives (5 + 1) * 2 = 12.
		/// </summary>
		private long NameBytes(uint nameLen)
		{
			return nameLen == 0 ? 0 : ((long)nameLen + 1) * MarshalHelper.GetCharSize(this.CharSet);
		}

		/// <summary>
		/// Throws when reading needed bytes at pos would go past length bytes from start. The sum
		/// is taken in long so it cannot overflow int.
		/// </summary>
		private static void CheckRemaining(IntPtr start, int length, IntPtr pos, long needed)
		{
			if (pos.ToInt64() - start.ToInt64() + needed > length)
				throw new ArgumentOutOfRangeException("length");
		}
	}
}
