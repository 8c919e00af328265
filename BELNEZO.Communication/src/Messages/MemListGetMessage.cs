/*
 * Requests blocks of device memory and parses the returned contents. The Message setter takes a
 * dcp_mem_list_req and sizes the packet from its GetUnmanagedSize, while the getter returns the
 * parsed dcp_mem_list_res, so the two directions use different types. GetData writes a header
 * (handle and count) followed by one address/length pair per requested block, all in network
 * order. SetData reads a header and then, for each block, its address and length, its raw bytes,
 * and padding up to the next 4-byte boundary, raising MessageChanged in every case.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;

namespace BELNEZO.Communication.Messages
{
    public class MemListGetMessage : AbstractMessage
    {
        private int dataToSendLength;
        private ComProxyNative.dcp_mem_list_req req;
        private ComProxyNative.dcp_mem_list_res res;

        public MemListGetMessage()
            :
            base()
        { }


        public MemListGetMessage(IConnectionCtx connection)
            :
            base(connection)
        { }


        #region IMessage Members

        public override object Message
        {
            get
            {
                return res;
            }
            set
            {
                req = (ComProxyNative.dcp_mem_list_req)value;
                dataToSendLength = req.GetUnmanagedSize();
            }
        }

        public override ComProxyNative.DCP_MESSAGES MessageCode
        {
            get
            {
                return ComProxyNative.DCP_MESSAGES.MEM_ADDRLIST;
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
            MessageData retVal;

            lock (this)
            {
                // The buffer is sized from MessageLength, so Message must be set before GetData is
                // called; until then the length is 0.
                retVal = new MessageData(this.MessageLength);
                ComProxyNative.dcp_mem_block_descr memDesc = new BELNEZO.Communication.ComProxyNative.dcp_mem_block_descr();
                ComProxyNative.dcp_mem_block_descr outDesc = new BELNEZO.Communication.ComProxyNative.dcp_mem_block_descr();
                int offset = 0;
                try
                {
                    //Marshaled packet get parts managd and unmanaged

                    //managed part
                    ComProxyNative.dcp_mem_list_req.managed_part managedPart = new BELNEZO.Communication.ComProxyNative.dcp_mem_list_req.managed_part();
                    // The values are swapped on a copy, so req itself stays in host order; num is
                    // written as 32 bits here, while the reply header's num is read as 16 bits.
                    managedPart.handle = (uint)IPAddress.HostToNetworkOrder((Int32)req.list_info.handle);
                    managedPart.num = (uint)IPAddress.HostToNetworkOrder((Int32)req.list_info.num);

                    //Packing managed part
                    Marshal.StructureToPtr(managedPart, (IntPtr)retVal, true);
                    // Block descriptors start directly after the marshaled header.
                    offset = Marshal.SizeOf(managedPart);

                    //Packing unmanaged
                    for (int i = 0; i < req.list_info.num; i++)
                    {
                        // Each descriptor takes 8 bytes, addr then len. For example, if the header
                        // marshals to 8 bytes and there are two blocks, the values land at offsets
                        // 8, 12, 16 and 20.
                        memDesc = req.mem_d[i];
                        outDesc.addr = (uint)IPAddress.HostToNetworkOrder((Int32)memDesc.addr);
                        outDesc.len = (uint)IPAddress.HostToNetworkOrder((Int32)memDesc.len);
                        // WriteInt32 stores the already swapped value, so the bytes end up in
                        // network order.
                        Marshal.WriteInt32((IntPtr)retVal, offset, (Int32)outDesc.addr);
                        offset += Marshal.SizeOf(outDesc.addr);
                        Marshal.WriteInt32((IntPtr)retVal, offset, (Int32)outDesc.len);
                        offset += Marshal.SizeOf(outDesc.len);
                    }
                }
                catch
                {
                    // On failure the buffer is cleaned up and still returned, instead of an
                    // exception being thrown.
                    retVal.CleanUp();
                }
            }
            return retVal;
        }

        /// <summary>
        /// Sets data for a received packet.
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="length"></param>
        public override void SetData(IntPtr Data, int length)
        {
            // GetData locks the same instance, so parsing and packing on one message never
            // overlap.
            lock (this)
            {
                int offset = 0;
                try
                {
                    res = new ComProxyNative.dcp_mem_list_res();
                    // The whole header has to fit before PtrToStructure reads it.
                    if (length < Marshal.SizeOf(res.msg_info))
                        throw new ArgumentException("Received data is shorter than the message header.", "length");
                    //Copying info
                    Marshal.PtrToStructure(Data, res.msg_info);
                    // handle is 32-bit while msg_no and num are 16-bit, which is why different
                    // NetworkToHostOrder overloads are used.
                    res.msg_info.handle = (uint)IPAddress.NetworkToHostOrder((Int32)res.msg_info.handle);
                    res.msg_info.msg_no = (UInt16)IPAddress.NetworkToHostOrder((Int16)res.msg_info.msg_no);
                    res.msg_info.num = (UInt16)IPAddress.NetworkToHostOrder((Int16)res.msg_info.num);
                    offset += Marshal.SizeOf(res.msg_info);

                    // The array is sized from the host-order count; num 0 yields an empty array
                    // and no blocks are read.
                    res.mem_c = new ComProxyNative.dcp_mem_block_content[res.msg_info.num];
                    for (int i = 0; i < res.msg_info.num; i++)
                    {
                        ComProxyNative.dcp_mem_block_content memInfo = new ComProxyNative.dcp_mem_block_content();

                        // Each block descriptor must fit in the remaining bytes before it is read
                        // at the current offset.
                        if ((long)length - offset < Marshal.SizeOf(memInfo.block_info))
                            throw new ArgumentException("Received data is shorter than the announced block list.", "length");
                        Marshal.PtrToStructure((IntPtr)(((Int64)Data) + offset), memInfo.block_info);
                        offset += Marshal.SizeOf(memInfo.block_info);
                        memInfo.block_info.addr = (UInt32)IPAddress.NetworkToHostOrder((Int32)memInfo.block_info.addr);
                        memInfo.block_info.len = (UInt32)IPAddress.NetworkToHostOrder((Int32)memInfo.block_info.len);

                        // The announced data length is checked against the bytes that remain; for
                        // example, len 10 at offset 20 needs a length of at least 30.
                        if ((long)memInfo.block_info.len > (long)length - offset)
                            throw new ArgumentException("Received data is shorter than the announced block length.", "length");
                        memInfo.data = new byte[memInfo.block_info.len];
                        for (int j = 0; j < memInfo.block_info.len; j++)
                        {
                            // Bytes are copied one at a time without swapping, and the offset
                            // grows by 1 per byte.
                            memInfo.data[j] = Marshal.ReadByte(Data, offset);
                            offset += Marshal.SizeOf(memInfo.data[j]);
                        }
                        res.mem_c[i] = memInfo;

                        // Rounds the offset up to a multiple of 4 before the next block: 30
                        // becomes 32, while 32 stays 32.
                        offset = (offset + 3) & ~0x03;
                    }
                }
                finally
                {
                    // Subscribers are notified even when a check throws; in that case res holds
                    // only the blocks parsed so far and the later array slots stay null.
                    this.OnMessageChanged();
                }
            }
        }
        #endregion
    }
}
