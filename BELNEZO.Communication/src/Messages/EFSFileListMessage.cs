/*
 * Handles the EFS_FILELIST exchange: the outgoing request carries one entry descriptor, a fixed
 * info header followed by a name string, and the incoming reply is a file list. Assigning Message
 * takes a dcp_efs_entry_descr and computes the request size as the header size plus the name's
 * encoded size padded to four bytes; GetData writes that layout. SetData walks the reply with a
 * cursor through a list header with msg_no and num, the parent entry header and name, then num
 * file records, each followed by its name. It calls EnsureAvailable before each read. The Message
 * getter returns the parsed list, not the value that was set.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;

namespace BELNEZO.Communication.Messages
{
    public class EFSFileListMessage : EFSBaseMessage
	{
        
        /// <summary>
        /// Size of the outgoing request as computed by the Message setter; zero means nothing has
        /// been assigned yet.
        /// </summary>
        int dataToSendLength = 0;
        ComProxyNative.dcp_efs_file_list input_filelist;
        ComProxyNative.dcp_efs_entry_descr output_entry;

		public EFSFileListMessage():base()
		{		
		}

        public EFSFileListMessage(IConnectionCtx connection) : base(connection) { }

        public override ComProxyNative.DCP_MESSAGES MessageCode
		{
            get { return ComProxyNative.DCP_MESSAGES.EFS_FILELIST; }
		}

        public override object Message
        {
            get { return this.input_filelist; }
            set {
                    // The value must be a dcp_efs_entry_descr; the "as" cast gives null for any
                    // other type, and output_entry.info is then dereferenced on the next line.
                    this.output_entry = value as ComProxyNative.dcp_efs_entry_descr;
                    dataToSendLength = Marshal.SizeOf(output_entry.info) +
                        MarshalHelper.AlignBy4(MarshalHelper.SizeOf(MarshalHelper.ToSZString(output_entry.name), this.CharSet));
                }
        }
        public override int MessageLength
        {
            get
            {
                return dataToSendLength;
            }
        }

		public override MessageData GetData()
		{
            MessageData   data = new MessageData(MessageLength);
            System.IntPtr ptr;
            ComProxyNative.dcp_efs_entry_descr msg;

            lock (this)
            {
                try
                {
                    ptr = data;
                    msg = new ComProxyNative.dcp_efs_entry_descr();
                    // The name length on the wire is in bytes and includes a terminator when the
                    // name is non-empty. For example, name_len 5 with a 2-byte charset gives (5 +
                    // 1) * 2 = 12, which is then byte-swapped; name_len 0 stays 0.
                    msg.info.name_len = (uint)IPAddress.HostToNetworkOrder((int)(output_entry.info.name_len + Convert.ToInt32(output_entry.info.name_len != 0)) * MarshalHelper.GetCharSize(CharSet));

                    // msg.info carries only the converted name_len; its other header fields keep
                    // the values of a new dcp_efs_entry_descr.
                    ptr = (System.IntPtr)(ptr.ToInt64() + MarshalHelper.StructureToPtr(msg.info, ptr));
                    // The name is written as a terminated string, and the pointer advances by its
                    // size rounded up to a multiple of four, matching the AlignBy4 padding counted
                    // in the Message setter.
                    ptr = (System.IntPtr)(ptr.ToInt64() + MarshalHelper.AlignBy4(MarshalHelper.StringToPtr(CharSet, MarshalHelper.ToSZString(output_entry.name), ptr)));
                }
                catch
                {
                    data.CleanUp();
                }
            }
            return data;
		}
        public override void SetData(System.IntPtr Data, int length)
        {
            input_filelist = new BELNEZO.Communication.ComProxyNative.dcp_efs_file_list();
            try
            {
                System.IntPtr ptr = Data;
                // EnsureAvailable throws ContextMarshalException when the next read would run past
                // length, so a short or truncated reply stops parsing at this point.
                EnsureAvailable(Data, ptr, Marshal.SizeOf(input_filelist.info), length);
                ptr = (System.IntPtr)(ptr.ToInt64() + MarshalHelper.PtrToStructure(ptr, input_filelist.info));
                // msg_no and num are 16-bit fields, hence the short casts for the byte swap.
                input_filelist.info.msg_no = (ushort)IPAddress.NetworkToHostOrder((short)input_filelist.info.msg_no);
                input_filelist.info.num = (ushort)IPAddress.NetworkToHostOrder((short)input_filelist.info.num);


                EnsureAvailable(Data, ptr, Marshal.SizeOf(input_filelist.parent.info), length);
                ptr = (System.IntPtr)(ptr.ToInt64() + MarshalHelper.PtrToStructure(ptr, input_filelist.parent.info));
                // Converts the wire length in bytes, terminator included, back to characters: 12
                // bytes with a 2-byte charset gives 12 / 2 - 1 = 5. Math.Max keeps a zero wire
                // length at 0 instead of -1.
                input_filelist.parent.info.name_len = (uint)Math.Max(IPAddress.NetworkToHostOrder((int)input_filelist.parent.info.name_len) / MarshalHelper.GetCharSize(CharSet) - 1, 0);

                // Skips the name plus padding to the next 4-byte boundary; the check after it
                // confirms the padded name still ends within length.
                ptr = (System.IntPtr)(ptr.ToInt64() + MarshalHelper.AlignBy4(MarshalHelper.PtrToString(ptr, CharSet, ref input_filelist.parent.name)));
                EnsureAvailable(Data, ptr, 0, length);

                // num comes from the peer; the loop reads exactly that many records and checks the
                // bounds of each one.
                input_filelist.files = new ComProxyNative.dcp_efs_file_info[input_filelist.info.num];

                for (int i = 0; i < input_filelist.info.num; i++)
                {
                    input_filelist.files[i] = new ComProxyNative.dcp_efs_file_info();

                    EnsureAvailable(Data, ptr, Marshal.SizeOf(input_filelist.files[i].info), length);
                    ptr = (System.IntPtr)(ptr.ToInt64() + MarshalHelper.PtrToStructure(ptr, input_filelist.files[i].info));
                    input_filelist.files[i].info.handle = (uint)IPAddress.NetworkToHostOrder((int)input_filelist.files[i].info.handle);
                    input_filelist.files[i].info.size = (uint)IPAddress.NetworkToHostOrder((int)input_filelist.files[i].info.size);
                    input_filelist.files[i].info.mode = (uint)IPAddress.NetworkToHostOrder((int)input_filelist.files[i].info.mode);
                    input_filelist.files[i].info.create_time = (uint)IPAddress.NetworkToHostOrder((int)input_filelist.files[i].info.create_time);
                    input_filelist.files[i].info.modify_time = (uint)IPAddress.NetworkToHostOrder((int)input_filelist.files[i].info.modify_time);
                    input_filelist.files[i].info.access_time = (uint)IPAddress.NetworkToHostOrder((int)input_filelist.files[i].info.access_time);

                    input_filelist.files[i].info.name_len = (uint)Math.Max(IPAddress.NetworkToHostOrder((int)input_filelist.files[i].info.name_len) / MarshalHelper.GetCharSize(CharSet) - 1, 0);

                    ptr = (System.IntPtr)(ptr.ToInt64() + MarshalHelper.AlignBy4(MarshalHelper.PtrToString(ptr, CharSet, ref input_filelist.files[i].name)));
                    EnsureAvailable(Data, ptr, 0, length);
                }
            }
            finally
            {
                OnMessageChanged();
            }
        }

        /// <summary>
        /// Offsets are measured from the start of Data. A negative offset, or a read of size bytes
        /// ending beyond length, throws. A size of 0 checks only that the cursor has not passed the
        /// end.
        /// </summary>
        private static void EnsureAvailable(System.IntPtr Data, System.IntPtr ptr, int size, int length)
        {
            long offset = ptr.ToInt64() - Data.ToInt64();
            if (offset < 0 || offset + size > length)
                throw new ContextMarshalException();
        }
    }
}
