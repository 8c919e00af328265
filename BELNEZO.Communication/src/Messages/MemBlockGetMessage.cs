/*
 * Memory-block message with a header of three 32-bit values, handle, addr and len, each in network
 * byte order. GetData writes only that 12-byte header from the stored dcp_mem_info_msg. SetData
 * reads the header back, checks that the block fits in the given length, and then copies the len
 * data bytes that follow it. Both methods hold the instance lock.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;
using static BELNEZO.Communication.ComProxyNative;
using BELNEZO.Communication;
using BELNEZO.Communication.Messages;

namespace BELNEZO.Communication.Messages
{
    public class MemBlockGetMessage : AbstractMessage
    {
        private dcp_mem_info_msg info;
        private int dataToSendLength = 0;

        public MemBlockGetMessage() : base() { }
        public MemBlockGetMessage(IConnectionCtx connection) : base(connection) { }

        public override object Message
        {
            get
            {
                return info;
            }
            set
            {
                info = (dcp_mem_info_msg)value;
                dataToSendLength = Marshal.SizeOf(info);
            }
        }
        public override DCP_MESSAGES MessageCode
        {
            get
            {
                return DCP_MESSAGES.MEM_GETBLOCK;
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
            int offset = 0;
            UInt32 signature = 0;
            // The buffer has three UInt32 slots, 3 * 4 = 12 bytes; info.data is never sent from
            // here.
            MessageData dataToSend = new MessageData(3 * Marshal.SizeOf(signature));

            lock (this)
            {
                // Swapped values go into a temporary so the stored info stays in host order.
                dcp_mem_info_msg tmpInfo = new dcp_mem_info_msg();
                try
                {
                    tmpInfo.handle = (UInt32)(IPAddress.HostToNetworkOrder((int)info.handle));
                    tmpInfo.addr = (UInt32)(IPAddress.HostToNetworkOrder((int)info.addr));
                    tmpInfo.len = (UInt32)(IPAddress.HostToNetworkOrder((int)info.len));

                    // WriteInt32 stores the already swapped bits as-is, so the bytes land in
                    // network order.
                    Marshal.WriteInt32(dataToSend, offset, (int)(tmpInfo.handle));
                    offset += Marshal.SizeOf(tmpInfo.handle);

                    Marshal.WriteInt32(dataToSend, offset, (int)(tmpInfo.addr));
                    offset += Marshal.SizeOf(tmpInfo.addr);

                    Marshal.WriteInt32(dataToSend, offset, (int)(tmpInfo.len));
                    offset += Marshal.SizeOf(tmpInfo.addr);

                    // This overwrites the size set by the Message setter with 12, the header bytes
                    // actually written.
                    dataToSendLength = offset;
                }
                catch
                {
                    // On failure the buffer is released but still returned.
                    dataToSend.CleanUp();
                }
            }
            return dataToSend;
        }

        public override void SetData(IntPtr Data, int length)
        {
            int offset;
            lock (this)
            {
                try
                {
                    // A new instance is created on each call, so a throw below leaves a partly
                    // filled info that still raises MessageChanged.
                    info = new dcp_mem_info_msg();
                    offset = 0;

                    // Buffers shorter than the 12-byte header are rejected before any read.
                    if (length < 3 * Marshal.SizeOf(typeof(UInt32)))
                    {
                        throw new ArgumentException("Message is shorter than its header.", "length");
                    }

                    info.handle = (UInt32)Marshal.ReadInt32(Data, offset);
                    info.handle = (UInt32)(IPAddress.NetworkToHostOrder((int)info.handle));
                    offset += Marshal.SizeOf(info.handle);

                    info.addr = (UInt32)Marshal.ReadInt32(Data, offset);
                    info.addr = (UInt32)(IPAddress.NetworkToHostOrder((int)info.addr));
                    offset += Marshal.SizeOf(info.addr);

                    info.len = (UInt32)Marshal.ReadInt32(Data, offset);
                    info.len = (UInt32)(IPAddress.NetworkToHostOrder((int)info.len));
                    offset += Marshal.SizeOf(info.len);

                    // The bounds check runs before any allocation or copy: with length 20 and
                    // offset 12, 8 bytes remain, so len 8 passes and len 9 throws.
                    if (info.len > (long)length - offset)
                    {
                        throw new ArgumentException("Block length exceeds message length.", "length");
                    }

                    info.data = new byte[info.len];
                    // Bytes are copied one at a time from offset 12 onward, with offset advancing
                    // by 1 for each byte.
                    for (UInt32 i = 0; i < info.len; i++)
                    {
                        info.data[i] = Marshal.ReadByte(Data, offset);
                        offset += Marshal.SizeOf(info.data[i]);
                    }
                }
                finally
                {
                    // This runs on success and after an ArgumentException, which then propagates
                    // to the caller.
                    OnMessageChanged();
                }
            }
        }
    }
}
