/*
 * Converts an EFS file acknowledgement between the managed dcp_efs_file_ack struct and a
 * network-order wire buffer, handling its handle and param fields. Setting Message stores the
 * struct and fixes MessageLength to its marshaled size. GetData then allocates a MessageData of
 * that length and writes a byte-swapped copy into it. SetData does the reverse for a received
 * buffer and raises MessageChanged even when parsing throws.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;

namespace BELNEZO.Communication.Messages
{
    public class EFSFileAckMessage : AbstractMessage
    {

        private int dataToSendLength;
        private ComProxyNative.dcp_efs_file_ack info;

        public EFSFileAckMessage()
            :
            base()
        { }


        public EFSFileAckMessage(IConnectionCtx connection)
            :
            base(connection)
        { }


        #region IMessage Members

        public override ComProxyNative.DCP_MESSAGES MessageCode
        {
            get
            {

                return ComProxyNative.DCP_MESSAGES.EFS_FILEACK;
            }
        }

        public override object Message
        {
            get
            {

                return info;
            }
            set
            {

                info = (BELNEZO.Communication.ComProxyNative.dcp_efs_file_ack)value;
                // MessageLength stays 0 until Message is set, so calling GetData earlier allocates
                // a zero-length buffer.
                this.dataToSendLength = Marshal.SizeOf(info);
            }
        }

        public override int MessageLength
        {
            get
            {
                return this.dataToSendLength;
            }
        }

        public override MessageData GetData()
        {
            MessageData retVal = new MessageData(this.MessageLength);
            lock (this) 
            {
                IntPtr pMem;
                ComProxyNative.dcp_efs_file_ack ack;
                try
                {
                    pMem = (IntPtr)retVal;

                    ack = new ComProxyNative.dcp_efs_file_ack();
                    // Fields are swapped on a fresh copy, so info keeps host order; on a
                    // little-endian host a handle of 0x00000001 is written as bytes 00 00 00 01.
                    ack.handle = (uint)IPAddress.HostToNetworkOrder((Int32)this.info.handle);
                    ack.param = (uint)IPAddress.HostToNetworkOrder((Int32)this.info.param);
                    pMem = (IntPtr)pMem.ToInt64() + MarshalHelper.StructureToPtr(ack, pMem);
                }
                catch
                {
                    // On any failure the buffer is cleaned up but still returned, so the caller
                    // gets no exception from here.
                    retVal.CleanUp();
                }
            }

            return retVal;
        }

        public override void SetData(IntPtr Data, int length) 
        {
            this.info = new ComProxyNative.dcp_efs_file_ack();
            try
            {
                // Rejects a buffer too short to hold the whole struct before anything is read from
                // unmanaged memory; the finally block still raises MessageChanged.
                if (length < Marshal.SizeOf(info))
                    throw new ArgumentException("Received data is shorter than the message.", "length");
                IntPtr pMem = Data;
                pMem = (IntPtr)pMem.ToInt64() + MarshalHelper.PtrToStructure(pMem, info);

                
                // Turns the wire values back into host order; the uint/Int32 casts keep the bit
                // pattern, so values above 0x7FFFFFFF come through unchanged.
                this.info.handle = (uint)IPAddress.NetworkToHostOrder((Int32)(this.info.handle));
                this.info.param = (uint)IPAddress.NetworkToHostOrder((Int32)(this.info.param));
            }
            finally
            {
                this.OnMessageChanged();
            }
        }

        #endregion
    }
}
