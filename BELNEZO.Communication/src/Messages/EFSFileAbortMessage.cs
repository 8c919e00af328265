/*
 * Builds and parses the EFS_FILEABORT message, whose body is a single dcp_efs_file_ack holding a
 * handle and a param. Setting Message stores the struct and records its marshalled size. GetData
 * uses that size for the buffer and writes both fields in network byte order. SetData reads the
 * struct back from a raw pointer and converts both fields to host order. It raises
 * OnMessageChanged even when reading throws.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;

namespace BELNEZO.Communication.Messages
{
    public class EFSFileAbortMessage : AbstractMessage
	{
        /// <summary>
        /// Stays zero until Message is assigned, so calling GetData before that allocates an empty
        /// buffer.
        /// </summary>
        int dataToSendLength = 0;
        ComProxyNative.dcp_efs_file_ack info;

		public EFSFileAbortMessage():base()
		{		
		}

        public EFSFileAbortMessage(IConnectionCtx connection) : base(connection) { }


		public override ComProxyNative.DCP_MESSAGES MessageCode
		{
            get { return ComProxyNative.DCP_MESSAGES.EFS_FILEABORT; }
		}
        public override object Message
        {
            get { return this.info; }
            set
            {
                info = (ComProxyNative.dcp_efs_file_ack)value;

                dataToSendLength = Marshal.SizeOf(info);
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
            ComProxyNative.dcp_efs_file_ack msg;

            lock (this)
            {
                try
                {
                    ptr = data;
                    msg = new ComProxyNative.dcp_efs_file_ack();
                    // The uint fields pass through int casts because HostToNetworkOrder has no
                    // unsigned overload. The bit pattern is kept: on a little-endian host
                    // 0x01020304 becomes 0x04030201.
                    msg.handle = (uint)IPAddress.HostToNetworkOrder((int)info.handle);
                    msg.param = (uint)IPAddress.HostToNetworkOrder((int)info.param);
                    ptr = (System.IntPtr)(ptr.ToInt64() + MarshalHelper.StructureToPtr(msg, ptr));
                }
                catch
                {
                    // On any failure CleanUp is called on the buffer and the buffer is still
                    // returned, so the exception does not reach the caller.
                    data.CleanUp();
                }
            }
            return data;
		}
        public override void SetData(System.IntPtr Data, int length)
        {
            info = new ComProxyNative.dcp_efs_file_ack();
            try 
            {
                System.IntPtr ptr = Data;
                ptr = (System.IntPtr)(ptr.ToInt64() + MarshalHelper.PtrToStructure(ptr, info));
                info.handle = (uint)IPAddress.NetworkToHostOrder((int)info.handle);
                info.param = (uint)IPAddress.NetworkToHostOrder((int)info.param);
            }
            finally
            {
                OnMessageChanged();
            }
            
        }
    }
}
