/*
 * Parses a key map reply into dcp_sys_keymap. The reply has three 32-bit network-order header
 * values (standard, extended and user_num), followed by user_num dcp_sys_userkey records. Requests
 * carry no payload, since GetData returns an empty buffer. SetData reads the header by a running
 * offset, checks that the announced records fit in the remaining bytes, and raises MessageChanged
 * in all cases.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;

namespace BELNEZO.Communication.Messages
{
    public class KeyMapInfoGetMessage : AbstractMessage
    {

        private int dataToSendLength;
        private ComProxyNative.dcp_sys_keymap info;

        public KeyMapInfoGetMessage()
            :
            base()
        { }


        public KeyMapInfoGetMessage(IConnectionCtx connection)
            :
            base(connection)
        { }


        #region IMessage Members

        public override object Message
        {
            get
            {

                return info;
            }
            set
            {

                info = (BELNEZO.Communication.ComProxyNative.dcp_sys_keymap)value;
                // MessageLength follows the marshaled size of whatever struct was assigned.
                this.dataToSendLength = Marshal.SizeOf(info);
            }
        }

        public override ComProxyNative.DCP_MESSAGES MessageCode
        {
            get
            {
                return ComProxyNative.DCP_MESSAGES.SYS_KEYMAP;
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

        /// <summary>
        /// Sets data for a received packet.
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="length"></param>
        public override void SetData(IntPtr Data, int length)
        {

            int offset = 0;
            try
            {
                info = new ComProxyNative.dcp_sys_keymap();
                // The three header fields take 4 bytes each, so at least 12 bytes are needed
                // before any read.
                if (length < 3 * sizeof(uint))
                    throw new ArgumentException("Received data is shorter than the message header.", "length");
                //Copying info

                info.standard = (uint)Marshal.ReadInt32(Data, offset);
                // Each header field is read raw and then swapped to host order; the offset grows
                // by 4 after each field and reaches 12 before the records.
                info.standard = (uint)IPAddress.NetworkToHostOrder((Int32)info.standard);
                offset += Marshal.SizeOf(info.standard);

                info.extended = (uint)Marshal.ReadInt32(Data, offset);
                info.extended = (uint)IPAddress.NetworkToHostOrder((Int32)info.extended);
                offset += Marshal.SizeOf(info.extended);

                info.user_num = (uint)Marshal.ReadInt32(Data, offset);
                info.user_num = (uint)IPAddress.NetworkToHostOrder((Int32)info.user_num);
                offset += Marshal.SizeOf(info.user_num);

                // long arithmetic keeps user_num times the record size from overflowing. For
                // example, with 8-byte records and user_num 2, length must be at least 12 + 16 =
                // 28.
                if ((long)info.user_num * Marshal.SizeOf(typeof(ComProxyNative.dcp_sys_userkey)) > (long)length - offset)
                    throw new ArgumentException("Received data is shorter than the announced key map.", "length");

                // user_num 0 gives an empty keymap array and skips the loop.
                info.keymap = new ComProxyNative.dcp_sys_userkey[info.user_num];
                for (int i = 0; i < info.user_num;i++)
                {
                    // Each record is copied as laid out in the buffer, without byte swapping, and
                    // the offset then moves by the record's marshaled size.
                    info.keymap[i] = (ComProxyNative.dcp_sys_userkey)Marshal.PtrToStructure((IntPtr)(((Int64)Data) + offset), typeof(ComProxyNative.dcp_sys_userkey));
                    offset += Marshal.SizeOf(info.keymap[i]);
                }
            }
            finally
            {
                // Fires even when a length check throws, leaving info with only the fields read so
                // far.
                this.OnMessageChanged();
            }
        }
        #endregion

    }
}
