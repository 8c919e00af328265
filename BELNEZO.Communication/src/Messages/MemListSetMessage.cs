/*
 * Builds a packet that writes bytes into device memory, taken from a dcp_mem_block_set. The packet
 * is a header of handle, address and length in network order, followed by the raw data bytes.
 * Setting Message stores the struct and takes the packet size from its GetUnmanagedSize; GetData
 * then fills a buffer of that size under a lock on the instance. Received data is not parsed:
 * SetData only raises MessageChanged.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;

namespace BELNEZO.Communication.Messages
{
    public class MemListSetMessage : AbstractMessage
    {
        private int dataToSendLength;
        private ComProxyNative.dcp_mem_block_set m_set;

        public MemListSetMessage()
            :
            base()
        { }


        public MemListSetMessage(IConnectionCtx connection)
            :
            base(connection)
        { }


        #region IMessage Members

        public override object Message
        {
            get
            {

                return m_set;
            }
            set
            {

                m_set = (ComProxyNative.dcp_mem_block_set)value;
                // Until Message is set, MessageLength is 0, so GetData would allocate an empty
                // buffer.
                dataToSendLength = m_set.GetUnmanagedSize();
            }
        }

        public override ComProxyNative.DCP_MESSAGES MessageCode
        {
            get
            {
                return ComProxyNative.DCP_MESSAGES.MEM_SETBLOCK;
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
                retVal = new MessageData(this.MessageLength);
                try
                {
                    //Marshaled packet get parts managd and unmanaged
                    int offset = 0;

                    //managed part 
                    ComProxyNative.dcp_mem_block_set.managed_part managedPart = new BELNEZO.Communication.ComProxyNative.dcp_mem_block_set.managed_part();
                    // Header values are swapped on a copy, so m_set keeps host order; on a
                    // little-endian host addr 0x00001000 is written as bytes 00 00 10 00.
                    managedPart.handle = (uint)IPAddress.HostToNetworkOrder((Int32)m_set.block_info.handle);
                    managedPart.addr = (uint)IPAddress.HostToNetworkOrder((Int32)m_set.block_info.addr);
                    managedPart.len = (uint)IPAddress.HostToNetworkOrder((Int32)m_set.block_info.len);

                    //Packing managed part
                    Marshal.StructureToPtr(managedPart, (IntPtr)retVal, true);
                    // Payload bytes start directly after the marshaled header.
                    offset = Marshal.SizeOf(managedPart);

                    //Packing unmanaged
                    for (int i = 0; i < m_set.block_info.size; i++)
                    {
                        // The loop runs block_info.size times over m_set.value, so value needs at
                        // least that many entries; with fewer, the exception is caught below.
                        Marshal.WriteByte((IntPtr)retVal, offset, m_set.value[i]);
                        offset += Marshal.SizeOf(m_set.value[i]);
                    }
                }
                catch
                {
                    // Any exception releases the buffer, which is still returned to the caller.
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
            // Incoming bytes are ignored; subscribers are only told that the message changed.
            this.OnMessageChanged();
        }
        
        #endregion
    }
}
