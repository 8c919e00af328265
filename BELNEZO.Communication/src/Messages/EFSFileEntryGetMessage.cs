/*
 * Serializes and parses a file-entry request made of a handle followed by a file name with its
 * length header. Assigning Message stores the request and computes the outgoing size, which
 * MessageLength reports and GetData uses to size its buffer. GetData writes the handle and the
 * name's byte length in network order, followed by the terminated name padded to 4 bytes. SetData
 * checks the incoming bytes, reads the same layout back into host order and then raises
 * OnMessageChanged.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;

namespace BELNEZO.Communication.Messages
{
    public class EFSFileEntryGetMessage : EFSBaseMessage
	{
        /// <summary>
        /// Stays zero until Message is assigned, so GetData before that allocates an empty buffer.
        /// </summary>
        int dataToSendLength = 0;        
        ComProxyNative.dcp_efs_file_get info;

		public EFSFileEntryGetMessage():base()
		{		
		}

        public EFSFileEntryGetMessage(IConnectionCtx connection) : base(connection) { }


		public override ComProxyNative.DCP_MESSAGES MessageCode
		{
            get { return ComProxyNative.DCP_MESSAGES.DCP_EFS_FILEENTRY; }
		}

        public override object Message
        {
            get { return this.info; }
            set { info = (ComProxyNative.dcp_efs_file_get)value;
            // Size is handle header plus name header plus the terminated name in bytes, rounded up
            // to a multiple of 4, matching what GetData writes.
            dataToSendLength = Marshal.SizeOf( info.info) + Marshal.SizeOf( info.f_name.info) +
                MarshalHelper.AlignBy4(MarshalHelper.SizeOf(MarshalHelper.ToSZString(info.f_name.name), this.CharSet));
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
            MessageData data = new MessageData(dataToSendLength);
            System.IntPtr ptr;
            ComProxyNative.dcp_efs_file_get msg;

            lock (this)
            {
                try
                {
                    // The buffer converts to a write cursor that each step advances by the bytes
                    // it wrote.
                    ptr = data;
                    msg = new ComProxyNative.dcp_efs_file_get();
                    msg.info.handle = (uint)IPAddress.HostToNetworkOrder((int)info.info.handle);

                    ptr = (System.IntPtr)(ptr.ToInt64() + MarshalHelper.StructureToPtr(msg.info, ptr));

                    // Converts the character count to bytes including the terminator, except for
                    // an empty name: 5 characters at 2 bytes each gives (5+1)*2 = 12, and 0 stays
                    // 0.
                    msg.f_name.info.name_len = (uint)IPAddress.HostToNetworkOrder((int)(info.f_name.info.name_len + Convert.ToInt32(info.f_name.info.name_len != 0)) * MarshalHelper.GetCharSize(CharSet));

                    ptr = (System.IntPtr)(ptr.ToInt64() + MarshalHelper.StructureToPtr(msg.f_name.info, ptr));
                    ptr = (System.IntPtr)(ptr.ToInt64() + MarshalHelper.AlignBy4(MarshalHelper.StringToPtr(CharSet, MarshalHelper.ToSZString(info.f_name.name), ptr)));
                    
                    
                }
                catch
                {
                    // On any failure the buffer is cleaned up, yet it is still returned.
                    data.CleanUp();
                }
            }
            return data;
		}
        public override void SetData(System.IntPtr Data, int length)
        {
            info = new ComProxyNative.dcp_efs_file_get();
            try
            {

                System.IntPtr ptr = Data;
                // The handle and the name's length must be there, and the name must end within the data.
                int header = Marshal.SizeOf(info.info) + Marshal.SizeOf(info.f_name.info);
                if (length < header || !EFSFileInfoMessage.HasTerminator((System.IntPtr)(Data.ToInt64() + header), length - header, MarshalHelper.GetCharSize(CharSet)))
                    throw new ArgumentException("length");
                ptr = (System.IntPtr)(ptr.ToInt64() + MarshalHelper.PtrToStructure(ptr, info.info));
                info.info.handle = (uint)IPAddress.NetworkToHostOrder((int)info.info.handle);

                ptr = (System.IntPtr)(ptr.ToInt64() + MarshalHelper.PtrToStructure(ptr, info.f_name.info));
                // Reverses GetData's length: 12 bytes at 2 per character gives 12/2-1 = 5, and 0
                // clamps to 0.
                info.f_name.info.name_len = (uint)Math.Max(IPAddress.NetworkToHostOrder((int)info.f_name.info.name_len) / MarshalHelper.GetCharSize(CharSet) - 1, 0);

                ptr = (System.IntPtr)(ptr.ToInt64() + MarshalHelper.AlignBy4(MarshalHelper.PtrToString(ptr, CharSet, ref info.f_name.name)));
            }
            finally
            {
                // Runs even when validation throws, leaving info as a freshly reset value.
                OnMessageChanged();

                
            }
        }
    }
}
