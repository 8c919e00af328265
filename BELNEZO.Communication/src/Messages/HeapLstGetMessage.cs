/*
 * Parses a received heap list reply into dcp_heap_info. The reply is a header whose num field
 * gives how many dcp_heap_data entries follow, each holding type, address, size, free bytes and
 * largest free block. Sending carries no payload: the Message setter ignores its value,
 * MessageLength stays 0 and GetData returns an empty buffer. SetData checks lengths before each
 * read and raises MessageChanged whether or not parsing succeeds.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;

namespace BELNEZO.Communication.Messages
{
    public class HeapLstGetMessage : AbstractMessage
    {
        private int dataToSendLength;
        private ComProxyNative.dcp_heap_info input_list;

        public HeapLstGetMessage()
            :
            base()
        { }


        public HeapLstGetMessage(IConnectionCtx connection)
            :
            base(connection)
        { }


        #region IMessage Members

        public override object Message
        {
            get
            {
                return input_list;
            }
            set
            {
                return;
            }

        }

        public override ComProxyNative.DCP_MESSAGES MessageCode
        {
            get
            {

                return ComProxyNative.DCP_MESSAGES.MEM_HEAPLIST;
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
            return new MessageData(0);
        }

        public override void SetData(IntPtr Data, int length)
        {
            try
            {

                input_list = new ComProxyNative.dcp_heap_info();
                // The header has to fit before it is read; infoSize is reused below to work out
                // how many bytes remain for the items.
                int infoSize = Marshal.SizeOf(input_list.info);
                if (length < infoSize)
                    throw new ArgumentException("Received data is shorter than the message header.", "length");
                //Copying info
                Marshal.PtrToStructure(Data, input_list.info);
                // Data moves past the header so the loop can read the items back to back, each
                // directly after the previous one.
                Data = (IntPtr)Data.ToInt64() + Marshal.SizeOf(input_list.info);

                // msg_no and num are 16-bit values, so they go through the short overload of
                // NetworkToHostOrder.
                input_list.info.msg_no = (ushort)IPAddress.NetworkToHostOrder((short)input_list.info.msg_no);
                input_list.info.num = (ushort)IPAddress.NetworkToHostOrder((short)input_list.info.num);

                int itemSize = Marshal.SizeOf(new ComProxyNative.dcp_heap_data());
                // The product is computed in long so num (at most 65535) times the item size
                // cannot overflow. For example, with 20-byte items and num 3, at least 60 bytes
                // must follow the header or the call throws.
                if ((long)input_list.info.num * itemSize > (long)length - infoSize)
                    throw new ArgumentException("Received data is shorter than the announced heap list.", "length");

                // The array is sized from num after its conversion to host order; num 0 gives an
                // empty array and skips the loop.
                input_list.heap_c = new ComProxyNative.dcp_heap_data[input_list.info.num];
                for (int i = 0; i < input_list.info.num; i++) 
                {
                    input_list.heap_c[i] = new ComProxyNative.dcp_heap_data();
                    // This PtrToStructure overload fills an existing object in place, which is why
                    // each element is created first.
                    Marshal.PtrToStructure(Data, input_list.heap_c[i]);
                    Data = (IntPtr)Data.ToInt64() + Marshal.SizeOf(input_list.heap_c[i]);

                    input_list.heap_c[i].type = (uint)IPAddress.NetworkToHostOrder((Int32)input_list.heap_c[i].type);
                    input_list.heap_c[i].addr = (uint)IPAddress.NetworkToHostOrder((Int32)input_list.heap_c[i].addr);
                    input_list.heap_c[i].size = (uint)IPAddress.NetworkToHostOrder((Int32)input_list.heap_c[i].size);
                    input_list.heap_c[i].free_bytes = (uint)IPAddress.NetworkToHostOrder((Int32)input_list.heap_c[i].free_bytes);
                    input_list.heap_c[i].largest_free_block = (uint)IPAddress.NetworkToHostOrder((Int32)input_list.heap_c[i].largest_free_block);
                }


            
            
            }
            finally
            {
                // Raised in finally, so subscribers are notified even after a length check throws,
                // in which case input_list may hold a header with no items.
                this.OnMessageChanged();
            }
        }

        #endregion     
    }
}
