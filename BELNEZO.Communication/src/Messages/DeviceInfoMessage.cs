/*
 * Receives a device description. SetData copies a dcp_dev_info out of a native buffer and converts
 * each numeric field from network to host byte order. The 32-bit fields go through int, and the
 * two 16-bit version fields go through short. Message returns the parsed struct only after a
 * successful parse, as tracked by isMarshaled, and returns null before a parse or after a failed
 * one. GetData produces an empty buffer, and MessageChanged fires after every SetData call,
 * whether or not parsing succeeded.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;
using static BELNEZO.Communication.ComProxyNative;

namespace BELNEZO.Communication.Messages
{
    public class DeviceInfoMessage : AbstractMessage
	{
        dcp_dev_info info;
        /// <summary>
        /// Only SetData changes this flag. Assigning Message replaces info, but the getter exposes
        /// it only if an earlier parse succeeded.
        /// </summary>
        bool isMarshaled = false;
        int dataToSendLength = 0;

		public DeviceInfoMessage() : base() { }
		public DeviceInfoMessage(IConnectionCtx connection) : base(connection) { }

        public override object Message
        {
            get
            {
                if (!isMarshaled)
                {
                    return null;
                }
                return info;
            }
            set
            {
                info = (dcp_dev_info)value;
                dataToSendLength = Marshal.SizeOf(info);
            }
        }
        public override DCP_MESSAGES MessageCode
        {
            get
            {
                return DCP_MESSAGES.DEV_INFO;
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
            // No outgoing payload is built, whatever Message holds.
            return new MessageData(0);
        }
        /// <summary>
        /// The length argument is not checked; the native buffer must hold a whole dcp_dev_info.
        /// </summary>
        public override void SetData(IntPtr Data, int length)
        {

            try
            {
                lock (this)
                {
                    // A new instance is created on every call, so an earlier parse result is never
                    // partly overwritten.
                    info = new dcp_dev_info();
                    Marshal.PtrToStructure(Data, info);

                    info.cpu_mclk_khz = (uint)IPAddress.NetworkToHostOrder((int)info.cpu_mclk_khz);
                    info.eda_func_mask = (uint)IPAddress.NetworkToHostOrder((int)info.eda_func_mask);
                    info.esn = (uint)IPAddress.NetworkToHostOrder((int)info.esn);
                    // A 16-bit value must be swapped as short: wire bytes 01 02 read as 0x0201 on
                    // a little-endian host and become 0x0102.
                    info.fw_ver = (ushort)IPAddress.NetworkToHostOrder((short)info.fw_ver);
                    info.pdk_ver = (uint)IPAddress.NetworkToHostOrder((int)info.pdk_ver);
                    info.hw_capability_mask = (uint)IPAddress.NetworkToHostOrder((int)info.hw_capability_mask);
                    info.hw_sys_mode = (uint)IPAddress.NetworkToHostOrder((int)info.hw_sys_mode);
                    info.hw_ver = (uint)IPAddress.NetworkToHostOrder((int)info.hw_ver);
                    info.nand_block_cnt = (uint)IPAddress.NetworkToHostOrder((int)info.nand_block_cnt);
                    info.nand_block_size = (uint)IPAddress.NetworkToHostOrder((int)info.nand_block_size);
                    info.nand_page_size = (uint)IPAddress.NetworkToHostOrder((int)info.nand_page_size);
                    info.nor_block_cnt = (uint)IPAddress.NetworkToHostOrder((int)info.nor_block_cnt);
                    info.nor_block_size = (uint)IPAddress.NetworkToHostOrder((int)info.nor_block_size);
                    info.nor_page_size = (uint)IPAddress.NetworkToHostOrder((int)info.nor_page_size);
                    info.os_ver = (ushort)IPAddress.NetworkToHostOrder((short)info.os_ver);
                    info.ram_size = (uint)IPAddress.NetworkToHostOrder((int)info.ram_size);
                }
                // This is reached only if every conversion above finished without throwing.
                isMarshaled = true;
            }
            catch
            {
                // The exception is swallowed; the caller learns of the failure only through
                // Message returning null.
                isMarshaled = false;
            }
            // This sits outside the try, so it fires after both success and failure.
            OnMessageChanged();
        }
	}
}
